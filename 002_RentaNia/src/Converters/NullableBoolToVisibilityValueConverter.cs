/*
 * Treats a nullable bool as visible only when it holds true; null and false both give false.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RentaNia.Converters
{
    public class NullableBoolToVisibilityValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast accepts null or a boxed bool; a value of any other type throws.
            bool? boolValue = (bool?)value;
            return boolValue.HasValue && boolValue.Value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
