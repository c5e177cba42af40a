/*
 * Maps an OrderType to one of the four item comparers passed to the constructor. Each call hands
 * back the same injected instance rather than a new one, so callers share those comparer objects.
 */
using System;
using System.Collections.Generic;
using ViewModels.Extensions.Comparers.Interfaces;
using ViewModels.SubViewModels.ItemsViewModel;

namespace ViewModels.Extensions.Comparers
{
    public class ComparerFactory : IComparerFactory
    {
        private readonly IItemViewModelComparerByTitle comparerByTitle;
        private readonly IItemViewModelComparerByDate comparerByDate;
        private readonly IItemViewModelComparerByInstaller comparerByInstaller;
        private readonly IItemViewModelComparerByProduct comparerByProduct;

        public ComparerFactory(IItemViewModelComparerByTitle comparerByTitle, IItemViewModelComparerByDate comparerByDate, IItemViewModelComparerByInstaller comparerByInstaller, IItemViewModelComparerByProduct comparerByProduct)
        {
            this.comparerByTitle = comparerByTitle;
            this.comparerByDate = comparerByDate;
            this.comparerByInstaller = comparerByInstaller;
            this.comparerByProduct = comparerByProduct;
        }

        public IComparer<ItemViewModel> GetComparerByOrderType(OrderType orderType)
        {
            switch (orderType)
            {
                case OrderType.Title:
                    return comparerByTitle;
                case OrderType.Date:
                    return comparerByDate;
                case OrderType.Installer:
                    return comparerByInstaller;
                case OrderType.MainProduct:
                    return comparerByProduct;
                default:
                    // Any OrderType value other than the four handled above throws
                    // NotImplementedException.
                    throw new NotImplementedException();
            }
        }
    }
}
