/*
 * Looks up the localized letter that marks an item's type. Penetration, Joint and Anchor each have
 * their own text key, and any other type keeps the ItemCustomTypeLetter text that is read first.
 */
using MvvmCross;
using MvvmCross.Localization;
using Models;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RentaNia.Converters
{
    public class ItemTypeToLetterConverter : IValueConverter
    {
        /// <summary>
        /// Every read of this property builds a new MvxLanguageBinder, so each GetText call below
        /// goes through a fresh binder.
        /// </summary>
        public IMvxLanguageBinder TextSource => new MvxLanguageBinder(string.Empty, string.Empty);

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ItemType itemType = (ItemType)value;
            // The fallback letter is fetched before the switch, so a type without a case leaves
            // through the default branch still holding it.
            string itemTypeLetter = TextSource.GetText("ItemCustomTypeLetter");

            switch (itemType)
            {
                case ItemType.Penetration:
                    itemTypeLetter = TextSource.GetText("PenetrationTypeLetter");
                    break;
                case ItemType.Joint:
                    itemTypeLetter = TextSource.GetText("JointTypeLetter");
                    break;
                case ItemType.Anchor:
                    itemTypeLetter = TextSource.GetText("AnchorTypeLetter");
                    break;
                default:
                    break;
            }

            return itemTypeLetter;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ConvertBack ignores its input and returns Penetration.
            return ItemType.Penetration;
        }
    }
}
