/*
 * Adds start and end background colors to Frame as bindable properties, both defaulting to
 * transparent. Each wrapper reads and writes through GetValue and SetValue, and the class contains
 * no drawing code.
 */
using Xamarin.Forms;

namespace RentaNia.ExtendedControls
{
    public class GradientColorFrame : Frame
    {
        /// <summary>
        /// The property name is a string literal, so it must be kept equal to the wrapper's name by
        /// hand.
        /// </summary>
        public static readonly BindableProperty StartBackgroundColorProperty = BindableProperty.Create(
            propertyName: "StartBackgroundColor",
            returnType: typeof(Color),
            declaringType: typeof(GradientColorFrame),
            defaultValue: Color.Transparent);

        public Color StartBackgroundColor
        {
            get { return (Color)this.GetValue(StartBackgroundColorProperty); }
            set { this.SetValue(StartBackgroundColorProperty, value); }
        }

        public static readonly BindableProperty EndBackgroundColorProperty = BindableProperty.Create(
            propertyName: "EndBackgroundColor",
            returnType: typeof(Color),
            declaringType: typeof(GradientColorFrame),
            defaultValue: Color.Transparent);

        public Color EndBackgroundColor
        {
            get { return (Color)this.GetValue(EndBackgroundColorProperty); }
            set { this.SetValue(EndBackgroundColorProperty, value); }
        }

    }
}
