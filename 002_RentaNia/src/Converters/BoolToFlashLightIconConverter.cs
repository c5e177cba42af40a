/*
 * Picks the flashlight icon name from a flag: true gives "ic_light_on" and false gives
 * "ic_light_off".
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RentaNia.Converters
{
    public class BoolToFlashLightIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // System.Convert.ToBoolean turns null into false and parses "True"/"False" strings;
            // other text throws.
            return System.Convert.ToBoolean(value) ? "ic_light_on" : "ic_light_off";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported, because ConvertBack throws.
            throw new NotImplementedException();
        }
    }
}
