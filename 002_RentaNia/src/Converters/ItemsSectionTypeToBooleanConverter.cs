/*
 * Tells whether an items section is the selected one. The bound value and the converter parameter
 * are both cast to ItemsSectionType and compared, so the parameter must be an enum instance, not a
 * string.
 */
using System;
using System.Globalization;
using ViewModels;
using Xamarin.Forms;

namespace RentaNia.Converters
{
    public class ItemsSectionTypeToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ItemsSectionType targetItemsSection = (ItemsSectionType)value;
            ItemsSectionType itemsSectionSelected = (ItemsSectionType)parameter;
            return targetItemsSection == itemsSectionSelected;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ConvertBack always gives List, whatever the input.
            return ItemsSectionType.List;
        }
    }
}
