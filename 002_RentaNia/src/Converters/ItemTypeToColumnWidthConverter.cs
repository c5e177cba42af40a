/*
 * Gives a grid column width for an item type: 10 for Anchor and 44 for every other type, including
 * Penetration and Joint.
 */
using Models;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RentaNia.Converters
{
    public class ItemTypeToColumnWidthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ItemType itemType = (ItemType)value;

            return itemType == ItemType.Anchor ? 10 : 44;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ConvertBack ignores its input and always returns Penetration.
            return ItemType.Penetration;
        }
    }
}
