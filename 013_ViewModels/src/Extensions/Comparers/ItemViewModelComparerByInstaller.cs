/*
 * Orders items by Installer using an ordinal, case-insensitive comparison. Items with a null or
 * empty installer go after all others, and two such items, or two items with matching installers,
 * fall back to the title order.
 */
using System;
using ViewModels.Extensions.Comparers.Interfaces;
using ViewModels.SubViewModels.ItemsViewModel;

namespace ViewModels.Extensions.Comparers
{
    public class ItemViewModelComparerByInstaller : ItemViewModelComparer, IItemViewModelComparerByInstaller
    {
        public int Compare(ItemViewModel first, ItemViewModel second)
        {
            var firstIsEmpty = string.IsNullOrEmpty(first?.Installer);
            var secondIsEmpty = string.IsNullOrEmpty(second?.Installer);

            if (firstIsEmpty && secondIsEmpty)
                return CompareByTitle(first, second);

            if (!firstIsEmpty && secondIsEmpty)
                return -1;

            if (firstIsEmpty && !secondIsEmpty)
                return 1;

            // Installer names that differ only in letter case compare equal here, so title order
            // decides between them.
            var result = string.Compare(first.Installer, second.Installer, StringComparison.OrdinalIgnoreCase);
            if (result != 0)
                return result;

            return CompareByTitle(first, second);
        }
    }
}
