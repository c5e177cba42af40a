/*
 * Orders items only by title, in natural order where runs of digits compare by numeric value.
 */
using ViewModels.Extensions.Comparers.Interfaces;
using ViewModels.SubViewModels.ItemsViewModel;

namespace ViewModels.Extensions.Comparers
{
    public class ItemViewModelComparerByTitle : ItemViewModelComparer, IItemViewModelComparerByTitle
    {
        public int Compare(ItemViewModel first, ItemViewModel second)
        {
            return CompareByTitle(first, second);
        }
    }
}
