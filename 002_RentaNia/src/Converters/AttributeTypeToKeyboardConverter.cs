/*
 * Maps an attribute type to the keyboard an entry shows. The bound value's text is parsed
 * case-insensitively into InstanceAttributeType; NumericText gets the numeric keyboard and every
 * other type the default one.
 */
using Models.Enums;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RentaNia.Converters
{
    public class AttributeTypeToKeyboardConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Parsing goes through ToString, so both boxed enum values and their names work. A
            // null value or an unknown name throws; there is no fallback.
            var attributeType = (InstanceAttributeType)Enum.Parse(typeof(InstanceAttributeType), value.ToString(), true);

            // NumericText is the type that gets numeric input.
            if (attributeType == InstanceAttributeType.NumericText)
                return Keyboard.Numeric;
            else
                return Keyboard.Default;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
