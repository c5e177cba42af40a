using System.Collections.Generic;
using ViewModels.SubViewModels.ItemsViewModel;

namespace ViewModels.Extensions.Comparers.Interfaces
{
    /// <summary>
    /// The item comparer for one sort order, registered under its own interface so that
    /// ComparerFactory gets each one injected.
    /// </summary>
    public interface IItemViewModelComparerByDate : IComparer<ItemViewModel>
    {
    }
}
