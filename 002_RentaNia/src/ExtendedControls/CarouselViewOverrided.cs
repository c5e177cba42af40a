/*
 * Extends the plugin's carousel control with a bindable IsAnimating flag that views can bind to.
 */
using CarouselView.FormsPlugin.Abstractions;
using Xamarin.Forms;

namespace RentaNia.ExtendedControls
{
    public class CarouselViewOverrided : CarouselViewControl
    {
        /// <summary>
        /// One-way, defaults to false, and has no change callback, so setting it only stores the
        /// value.
        /// </summary>
        public static Xamarin.Forms.BindableProperty IsAnimatingProperty = BindableProperty.Create("IsAnimating",
             typeof(bool),
             typeof(CarouselViewOverrided),
             false,
             BindingMode.OneWay,
             null,
             null
         );

        public bool IsAnimating
        {
            set { SetValue(IsAnimatingProperty, value); }
            get { return (bool)GetValue(IsAnimatingProperty); }
        }
    }
}
