/*
 * A Label carrying two bindable values for drawing a rounded background: the corner radius and the
 * colour to fill it with.
 */
using Xamarin.Forms;

namespace RentaNia.ExtendedControls
{
    public class RoundedCornersLabel : Label
    {
        public double CornerRadius
        {
            get => (double)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public Color RoundedBackgroundColor
        {
            get => (Color)GetValue(RoundedBackgroundColorProperty);
            set => SetValue(RoundedBackgroundColorProperty, value);
        }

        /// <summary>
        /// The default is 0.0, meaning square corners, written as a double literal to match the
        /// declared type.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create("CornerRadius", typeof(double), typeof(RoundedCornersLabel), 0.0, BindingMode.TwoWay);
        /// <summary>
        /// Defaults to the Color struct's default value rather than a named colour.
        /// </summary>
        public static readonly BindableProperty RoundedBackgroundColorProperty = BindableProperty.Create("RoundedBackgroundColor", typeof(Color), typeof(RoundedCornersLabel), default(Color), BindingMode.TwoWay);
    }
}
