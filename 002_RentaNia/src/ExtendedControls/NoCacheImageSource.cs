/*
 * An image source carrying a bindable Path string, empty by default. Whenever Path changes it
 * raises the source-changed notification before the normal property-change handling, so anything
 * watching the source learns it must reload.
 */
using Xamarin.Forms;

namespace RentaNia.ExtendedControls
{
    public class NoCacheImageSource : ImageSource
    {
        public static readonly BindableProperty PathProperty = BindableProperty.Create("Path", typeof(string), typeof(ImageCircle), string.Empty, BindingMode.TwoWay);
        public string Path
        {
            get => (string)GetValue(PathProperty);
            set => SetValue(PathProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            // Compared against the registered name, so only Path changes raise the extra
            // notification; every other property goes straight to the base call.
            if (propertyName == PathProperty.PropertyName)
            {
                base.OnSourceChanged();
            }

            base.OnPropertyChanged(propertyName);
        }
    }
}
