/*
 * Makes an item-details tab's content visible only when the selected tab, bound as the value,
 * equals the tab passed as the converter parameter.
 */
using System;
using System.Globalization;
using ViewModels;
using Xamarin.Forms;

namespace RentaNia.Converters
{
    public class ItemDetailsTypeTabEnumToVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ItemDetailsTypeTab targetItemDetailsTabName = (ItemDetailsTypeTab)value;
            // The parameter must be an ItemDetailsTypeTab instance. A plain string from XAML makes
            // this unboxing cast throw.
            ItemDetailsTypeTab itemDetailsTabName = (ItemDetailsTypeTab)parameter;
            return targetItemDetailsTabName == itemDetailsTabName;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ConvertBack ignores its input and returns Info.
            return ItemDetailsTypeTab.Info;
        }
    }
}
