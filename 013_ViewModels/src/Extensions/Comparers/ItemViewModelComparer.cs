/*
 * Base for the item comparers, supplying the shared tie-break that compares titles in natural
 * order.
 */
using ViewModels.Extensions.Comparers.Interfaces;
using ViewModels.SubViewModels.ItemsViewModel;

namespace ViewModels.Extensions.Comparers
{
    public abstract class ItemViewModelComparer
    {
        /// <summary>
        /// Both items must be non-null, because Title is read on each.
        /// </summary>
        protected int CompareByTitle(ItemViewModel first, ItemViewModel second)
        {
            var comparer = new AlphanumComparer();
            return comparer.Compare(first.Title, second.Title);
        }
    }
}
