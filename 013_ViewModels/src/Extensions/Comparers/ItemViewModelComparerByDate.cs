/*
 * Orders items by CreatedDate, newest first. Items with no date go after every dated item, and two
 * undated items, or two items with equal dates, fall back to the title order.
 */
using System;
using ViewModels.Extensions.Comparers.Interfaces;
using ViewModels.SubViewModels.ItemsViewModel;

namespace ViewModels.Extensions.Comparers
{
    public class ItemViewModelComparerByDate : ItemViewModelComparer, IItemViewModelComparerByDate
    {
        public int Compare(ItemViewModel first, ItemViewModel second)
        {
            // A null item also counts as having no date.
            var firstIsEmpty = first?.CreatedDate == null;
            var secondIsEmpty = second?.CreatedDate == null;

            if (firstIsEmpty && secondIsEmpty)
                return CompareByTitle(first, second);

            if (!firstIsEmpty && secondIsEmpty)
                return -1;

            if (firstIsEmpty && !secondIsEmpty)
                return 1;

            // Negating the result makes the order descending, so a later date sorts first.
            var result = DateTime.Compare(first.CreatedDate.Value, second.CreatedDate.Value);
            if (result != 0)
                return result * -1;

            return CompareByTitle(first, second);
        }
    }
}
