/*
 * Hides anchor items: the result is false for Anchor and true for every other item type. Because
 * of the direct cast, a null value throws.
 */
using Models;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RentaNia.Converters
{
    public class ItemTypeToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ItemType itemType = (ItemType)value;

            return !(itemType == ItemType.Anchor);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ConvertBack ignores its input and returns Penetration.
            return ItemType.Penetration;
        }
    }
}
