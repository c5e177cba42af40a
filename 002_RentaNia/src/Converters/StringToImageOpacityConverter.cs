/*
 * Dims an image when its text is missing. Null, empty, whitespace-only or non-string values give
 * opacity 0.72, and any other string gives 1.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RentaNia.Converters
{
    public class StringToImageOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (string.IsNullOrWhiteSpace(value as string))
            {
                return 0.72;
            }
            else
            {
                return 1;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new NotImplementedException();
        }
    }
}
