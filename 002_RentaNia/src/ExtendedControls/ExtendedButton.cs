/*
 * Adds a bottom border height and color to Button as bindable properties. The height defaults to 1
 * and binds two-way, and the color defaults to transparent and binds one-way; the class never
 * reads either value.
 */
using Xamarin.Forms;

namespace RentaNia.ExtendedControls
{
    public class ExtendedButton : Button
    {
        public static readonly BindableProperty BottomBorderHeightProperty = BindableProperty.Create(
            propertyName: nameof(BottomBorderHeight),
            returnType: typeof(int),
            declaringType: typeof(ExtendedButton),
            defaultBindingMode: BindingMode.TwoWay,
            defaultValue: 1);

        public int BottomBorderHeight
        {
            get => (int)GetValue(BottomBorderHeightProperty);
            set => SetValue(BottomBorderHeightProperty, value);
        }

        public static readonly BindableProperty BottomBorderColorProperty = BindableProperty.Create(
            propertyName: nameof(BottomBorderColor),
            returnType: typeof(Color),
            declaringType: typeof(ExtendedButton),
            defaultBindingMode: BindingMode.OneWay,
            defaultValue: Color.Transparent);

        public Color BottomBorderColor
        {
            get => (Color)GetValue(BottomBorderColorProperty);
            set => SetValue(BottomBorderColorProperty, value);
        }
    }
}
