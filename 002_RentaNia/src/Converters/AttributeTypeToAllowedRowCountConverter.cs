using Models.Enums;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RentaNia.Converters
{
    /// <summary>
    /// Gives the number of text rows allowed for an attribute editor; any type other than
    /// FreeText or TextBox gets 1.
    /// </summary>
    public class AttributeTypeToAllowedRowCountConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Parsing from ToString ignores case, so both the enum and its name text are accepted;
            // a null or unknown name throws.
            var attributeType = (InstanceAttributeType)Enum.Parse(typeof(InstanceAttributeType), value.ToString(), true);
            int allowedRowCount = 1;

            switch (attributeType)
            {
                case InstanceAttributeType.FreeText:
                    allowedRowCount = 7;
                    break;
                case InstanceAttributeType.TextBox:
                    // TextBox allows 10 rows on iOS and 8 on every other platform.
                    allowedRowCount = Device.RuntimePlatform == "iOS" ? 10 : 8;
                    break;
            }

            return allowedRowCount;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
