/*
 * Orders items by ProductName using an ordinal, case-insensitive comparison. Items with a null or
 * empty product name go after all others, and two such items, or two with matching names, fall
 * back to the title order.
 */
using System;
using ViewModels.Extensions.Comparers.Interfaces;
using ViewModels.SubViewModels.ItemsViewModel;

namespace ViewModels.Extensions.Comparers
{
    public class ItemViewModelComparerByProduct : ItemViewModelComparer, IItemViewModelComparerByProduct
    {
        public int Compare(ItemViewModel first, ItemViewModel second)
        {
            var firstIsEmpty = string.IsNullOrEmpty(first?.ProductName);
            var secondIsEmpty = string.IsNullOrEmpty(second?.ProductName);

            if (firstIsEmpty && secondIsEmpty)
                return CompareByTitle(first, second);

            if (!firstIsEmpty && secondIsEmpty)
                return -1;

            if (firstIsEmpty && !secondIsEmpty)
                return 1;

            // Product names that differ only in letter case compare equal here, so title order
            // decides between them.
            var result = string.Compare(first.ProductName, second.ProductName, StringComparison.OrdinalIgnoreCase);
            if (result != 0)
                return result;

            return CompareByTitle(first, second);
        }
    }
}
