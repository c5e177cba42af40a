/*
 * Extends Image with a bindable Color property that bindings and styles can set.
 */
using Xamarin.Forms;

namespace RentaNia.ExtendedControls
{
    public class ColoredImage : Image
    {
        /// <summary>
        /// One-way, defaults to default(Color), and has no change callback, so the value is only
        /// stored here.
        /// </summary>
        public static Xamarin.Forms.BindableProperty ColorProperty = BindableProperty.Create("Color",
            typeof(Color),
            typeof(ColoredImage),
            default(Color),
            BindingMode.OneWay,
            null,
            null
        );

        public Color Color
        {
            set { SetValue(ColorProperty, value); }
            get { return (Color)GetValue(ColorProperty); }
        }
    }
}
