/*
 * Formats a DateTime as zero-padded year/month/day text in the invariant culture. Any other value,
 * null included, gives an empty string, and the culture argument is ignored.
 */
using Models;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RentaNia.Converters
{
    public class DateTimeToStringFormatConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {            
            DateTime? utcDateTimeValue = null;

            if (value is DateTime)
            {
                utcDateTimeValue = (DateTime)value;
            }
            else
            {
                return string.Empty;
            }
            // The escaped slashes are literal, so the separator is always "/" whatever the device
            // culture, and the text ends with a trailing space.
            var compactDate = utcDateTimeValue.Value.ToString("yyyy\\/MM\\/dd ", CultureInfo.InvariantCulture.DateTimeFormat);
            return compactDate;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
