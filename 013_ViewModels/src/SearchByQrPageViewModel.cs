/*
 * Shows the items that match a scanned QR code and opens an item's details when one is tapped.
 * Prepare stores the code from the navigation parameter. Each time the view appears, or a
 * NetworkChanged info event arrives, ApplySearch runs on the thread pool: it queries the database
 * search provider, maps the results to item view models and sorts them by title. When no item is
 * left to show, the error display data is switched to the no-QR-code-found state.
 */
using BusinessLogic.Interfaces;
using CrossCutting.Enums;
using CrossCutting.Events;
using DataAccess.Interfaces;
using Models.Service;
using MvvmCross.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ViewModels.Extensions.Comparers;
using ViewModels.NavigationParameters;
using ViewModels.SubViewModels.SearchViewModel;

namespace ViewModels
{
    /// <summary>
    /// Represents a data context associated with
    /// <see cref="Views.SearchByQrPage"/>.
    /// </summary>
    public class SearchByQrPageViewModel : CommonViewModel<SearchByQrViewModelNavigationParameter>
    {
        private readonly IDatabaseSearchProvider databaseSearchProvider;

        /// <summary>
        /// Set only by Prepare; it is null when the parameter or its code is null, and ApplySearch
        /// then skips the query.
        /// </summary>
        private string qrCode;
        /// <summary>
        /// Starts as an empty list, so the Any() check in ApplySearch works before any search has
        /// run.
        /// </summary>
        private List<ItemSearchResultViewModel> items = new List<ItemSearchResultViewModel>();
        private ErrorDisplayDataViewModel errorDisplayData = new ErrorDisplayDataViewModel();

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchByQrPageViewModel"/> class.
        /// </summary>
        /// <param name="databaseSearchProvider">Database search provider to get access to items, hierarchies and projects quickly</param>
        /// <param name="commonServiceAgregator">Common service aggregator instance.</param>
        public SearchByQrPageViewModel(
            IDatabaseSearchProvider databaseSearchProvider,
            ICommonServiceAgregator commonServiceAgregator)
            : base(commonServiceAgregator)
        {
            this.databaseSearchProvider = databaseSearchProvider;
            ItemTappedCommand = new MvxAsyncCommand<ItemSearchResultViewModel>(ItemTappedCommandExecute);
        }

        /// <summary>
        /// Gets the list of search items.
        /// </summary>
        public List<ItemSearchResultViewModel> Items
        {
            get => items;
            private set
            {
                // Static Equals on a List compares references. Each new list built by ApplySearch
                // raises the change, while assigning the same instance again does not.
                if (Equals(Items, value))
                {
                    return;
                }

                items = value;
                RaisePropertyChanged(() => Items);
            }
        }

        /// <summary>
        /// Gets item tapped command.
        /// </summary>
        public IMvxAsyncCommand<ItemSearchResultViewModel> ItemTappedCommand { get; }

        public ErrorDisplayDataViewModel ErrorDisplayData
        {
            get => errorDisplayData;
            set
            {
                if (Equals(errorDisplayData, value))
                {
                    return;
                }

                errorDisplayData = value;
                RaisePropertyChanged(() => ErrorDisplayData);
            }
        }

        public override void Prepare(SearchByQrViewModelNavigationParameter parameter)
        {
            qrCode = parameter?.QrCode;
        }

        public override async Task Initialize()
        {
            await base.Initialize();

            Title = TextSource.GetText("QrCodeSearchResultTitle");
        }

        public override void ViewAppearing()
        {
            base.ViewAppearing();
            // Started without awaiting, so the view does not wait for the query; ApplySearch
            // therefore assigns Items from a pool thread.
            Task.Run(ApplySearch);
        }

        protected override void OnInfo(object sender, InfoEventArgs infoEventArgs)
        {
            if (infoEventArgs.Info == InfoState.NetworkChanged)
            {
                Task.Run(ApplySearch);
            }

            base.OnInfo(sender, infoEventArgs);
        }

        private async Task ItemTappedCommandExecute(ItemSearchResultViewModel itemViewModel)
        {
            // The loader stays visible while the navigation is awaited and is hidden once it
            // completes.
            IsLoaderVisible = true;

            ItemDetailsViewModelNavigationParameter parameter = new ItemDetailsViewModelNavigationParameter
            {
                PenetrationLocalId = itemViewModel.ItemSearchResult.LocalUniqueId,
                PenetrationId = itemViewModel.ItemSearchResult.Id,
                ProjectId = itemViewModel.ItemSearchResult.ProjectId
            };
            await NavigateTo<ItemDetailsPageViewModel, ItemDetailsViewModelNavigationParameter>(parameter)
                .ConfigureAwait(false);

            IsLoaderVisible = false;
        }

        private async Task ApplySearch()
        {
            // The error data object is reset and re-initialised in place rather than replaced, so
            // the ErrorDisplayData setter is not involved.
            ErrorDisplayData.ResetErrorData();

            if (!string.IsNullOrWhiteSpace(qrCode))
            {
                var itemsResult = await databaseSearchProvider.GetItemsByQrCode(qrCode).ConfigureAwait(false);

                // Item titles are ordered with AlphanumComparer rather than the default string
                // order.
                Items = itemsResult
                    .Select(MapItemSearchResultToViewModel)
                    .OrderBy(item => item.Title, new AlphanumComparer())
                    .ToList();
            }

            // This check runs even when the code is blank. Items then keeps its previous contents,
            // so the initial empty list leads to the no-QR-code error.
            if (!Items.Any())
            {
                ErrorDisplayData.InitializeErrorData(ErrorDisplayDataType.NoQrCodeFound);
            }
        }

        private ItemSearchResultViewModel MapItemSearchResultToViewModel(Models.SearchResults.ItemSearchResult itemSearchResult)
        {
            return new ItemSearchResultViewModel(itemSearchResult);
        }
    }
}
