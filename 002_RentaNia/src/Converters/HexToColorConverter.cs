/*
 * Turns a colour string into a Xamarin.Forms colour by parsing it with Mapsui and converting the
 * result with Mapsui's ToForms extension. Null or empty input falls back to black.
 */
using Mapsui.Styles;
using Mapsui.UI.Forms.Extensions;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RentaNia.Converters
{
    public class HexToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The null-conditional lets any object be bound; a null value becomes null text and
            // takes the black branch.
            string hexString = value?.ToString();
            Mapsui.Styles.Color result = Mapsui.Styles.Color.Black;

            if (string.IsNullOrEmpty(hexString))
            {
                return Mapsui.UI.Forms.Extensions.ColorExtensions.ToForms(result);
            }

            Mapsui.Styles.Color color = Mapsui.Styles.Color.FromString(hexString);
            // If FromString returns null, black is used here as well.
            return color == null ? Mapsui.UI.Forms.Extensions.ColorExtensions.ToForms(result) : Mapsui.UI.Forms.Extensions.ColorExtensions.ToForms(color); ;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
