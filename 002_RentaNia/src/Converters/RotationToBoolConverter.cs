/*
 * Tells whether a rotation angle counts as rotated: true only for values strictly between a tiny
 * positive bound and 360.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RentaNia.Converters
{
    public class RotationToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var rotationValue = System.Convert.ToDouble(value);
            // Zero, anything at or below the lower bound, negative angles, and 360 or more all
            // give false.
            var isInRotation = rotationValue > 1.11022302462516e-16 && rotationValue < 360.0;
            return isInRotation;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
