/*
 * Picks a cell image style from the application resources. A DateTime value gets
 * DateCellImageStyle, and anything else, null included, gets NullableDateCellImageStyle.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RentaNia.Converters
{
    public class NullableDateToStyleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object dateCellImageStyle;
            // Both styles are looked up on every call. A missing key leaves that variable null,
            // and the converter then returns null.
            Application.Current.Resources.TryGetValue("DateCellImageStyle", out dateCellImageStyle);
            object nullableDateCellImageStyle;
            Application.Current.Resources.TryGetValue("NullableDateCellImageStyle", out nullableDateCellImageStyle);
            if (!(value is DateTime))
                return nullableDateCellImageStyle;
            return dateCellImageStyle;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new NotImplementedException();
        }
    }
}
