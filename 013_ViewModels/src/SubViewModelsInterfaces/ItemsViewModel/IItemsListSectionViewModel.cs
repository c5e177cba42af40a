/*
 * Item list section of the items page. Setup binds it to a navigation parameter and the page, and
 * SetItemsListSource supplies items together with a category id. The navigation parameter can be
 * replaced later without another Setup. CurrentItems exposes the list as ItemViewModel entries.
 */
using System;
using System.Collections.Generic;
using ViewModels.NavigationParameters;
using ViewModels.SubViewModels.ItemsViewModel;

namespace ViewModels.SubViewModelsInterfaces.ItemsViewModel
{
    public interface IItemsListSectionViewModel
    {
        event EventHandler<bool> IsViewModelBusyEvent;
        void Setup(ItemsViewModelNavigationParameter parameter, ViewModels.ItemsPageViewModel itemsPageViewModel);
        void SetItemsListSource(IEnumerable<ItemViewModel> items, long categoryId);
        void UpdateItemsViewModelNavigationParameter(ItemsViewModelNavigationParameter itemsViewModelNavigationParameter);
        List<ItemViewModel> CurrentItems { get; }
    }
}
