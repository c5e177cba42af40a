/*
 * Tests a string for null or empty, and the converter parameter can invert the answer.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RentaNia.Converters
{
    public class StringEmptyToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Convert.ToBoolean treats a missing parameter as false. With "True", non-empty text
            // gives true; whitespace-only text counts as non-empty.
            var invertStringCondition = System.Convert.ToBoolean(parameter);
            var stringValue = (string)value;
            return invertStringCondition ? !string.IsNullOrEmpty(stringValue) : string.IsNullOrEmpty(stringValue);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
