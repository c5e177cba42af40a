/*
 * Declares a factory that picks an IComparer for ItemViewModel items from an OrderType value.
 */
using System.Collections.Generic;
using ViewModels.SubViewModels.ItemsViewModel;

namespace ViewModels.Extensions.Comparers.Interfaces
{
    public interface IComparerFactory
    {
        IComparer<ItemViewModel> GetComparerByOrderType(OrderType orderType);
    }
}
