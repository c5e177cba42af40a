namespace ViewModels.SubViewModels.ItemsViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using BusinessLogic.Interfaces;
    using Extensions.Comparers.Interfaces;
    using Elteza.Metrics.Common;
    using Models;
    using Models.Service;
    using MvvmCross.Commands;
    using MvvmCross.Localization;
    using NavigationParameters;
    using SubViewModelsInterfaces.ItemsViewModel;

    /// <summary>
    /// Class ItemsListSectionViewModel.
    /// Implements the <see cref="ViewModels.SubViewModels.CommonViewModel" />
    /// Implements the <see cref="ViewModels.SubViewModelsInterfaces.ItemsViewModel.IItemsListSectionViewModel" />
    /// </summary>
    /// <seealso cref="ViewModels.SubViewModels.CommonViewModel" />
    /// <seealso cref="ViewModels.SubViewModelsInterfaces.ItemsViewModel.IItemsListSectionViewModel" />
    public class ItemsListSectionViewModel : CommonViewModel, IItemsListSectionViewModel
    {
        /// <summary>
        /// The comparer factory
        /// </summary>
        private readonly IComparerFactory comparerFactory;

        /// <summary>
        /// The text source
        /// </summary>
        private readonly IMvxLanguageBinder textSource;

        /// <summary>
        /// The metrics
        /// </summary>
        private readonly IMetrics metrics;

        /// <summary>
        /// The parameter
        /// </summary>
        private ItemsViewModelNavigationParameter parameter;

        /// <summary>
        /// The category identifier
        /// </summary>
        private long categoryId;

        /// <summary>
        /// The is view model busy
        /// </summary>
        private bool isViewModelBusy;

        /// <summary>
        /// The current ordering
        /// </summary>
        private ItemOrderViewModel currentOrdering;

        /// <summary>
        /// The items page view model
        /// </summary>
        private ItemsPageViewModel itemsPageViewModel;

        /// <summary>
        /// The error display data
        /// </summary>
        private ErrorDisplayDataViewModel errorDisplayData;

        /// <summary>
        /// The show copy popup command
        /// </summary>
        private IMvxCommand<ItemViewModel> showCopyPopupCommand;

        /// <summary>
        /// The is synchronize now
        /// </summary>
        private bool isSyncNow;

        /// <summary>
        /// The current items
        /// </summary>
        private List<ItemViewModel> currentItems;

        /// <summary>
        /// The ordering items
        /// </summary>
        private List<ItemOrderViewModel> orderingItems;

        /// <summary>
        /// The items count
        /// </summary>
        private long itemsCount;

        /// <summary>
        /// The copy item dialog page view model
        /// </summary>
        private CopyItemDialogPageViewModel copyItemDialogPageViewModel;

        /// <summary>
        /// The selected item
        /// </summary>
        private ItemViewModel selectedItem;

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemsListSectionViewModel" /> class.
        /// </summary>
        /// <param name="comparerFactory">The comparer factory.</param>
        /// <param name="commonServiceAgregator">The common service agregator.</param>
        /// <param name="metrics">The metrics.</param>
        public ItemsListSectionViewModel(IComparerFactory comparerFactory, ICommonServiceAgregator commonServiceAgregator, IMetrics metrics)
            : base(commonServiceAgregator)
        {
            this.comparerFactory = comparerFactory;
            this.textSource = new MvxLanguageBinder(string.Empty, string.Empty);
            this.ErrorDisplayData = new ErrorDisplayDataViewModel();
            this.CurrentItems = new List<ItemViewModel>();
            this.SynchronizeProjectCommand = new MvxAsyncCommand(this.SynchronizeProjectCommandExecute);
            // Add and open are disabled while busy, which stops a double tap from starting two
            // navigations.
            this.AddItemCommand = new MvxAsyncCommand(this.OnAddItemCommandCommand, () => !this.IsViewModelBusy);
            this.CurrentItemSelectedCommand = new MvxAsyncCommand<ItemViewModel>(this.OnCurrentItemSelectedCommand, i => !this.IsViewModelBusy);
            // Copying is allowed only when the selected item is not a hole; with no selection the
            // check compares null and so allows it, and the handler then returns.
            this.CopyItemCommand = new MvxAsyncCommand<int>(this.CopyCommandExecute, count => this.SelectedItem?.Type != ItemType.Hole);
            this.metrics = metrics;
        }

        /// <summary>
        /// Occurs when [is view model busy event].
        /// </summary>
        public event EventHandler<bool> IsViewModelBusyEvent;

        /// <summary>
        /// Gets or sets the error display data.
        /// </summary>
        /// <value>The error display data.</value>
        public ErrorDisplayDataViewModel ErrorDisplayData
        {
            get => this.errorDisplayData;

            set
            {
                if (object.Equals(this.errorDisplayData, value))
                {
                    return;
                }

                this.errorDisplayData = value;
                this.RaisePropertyChanged(() => this.ErrorDisplayData);
            }
        }

        /// <summary>
        /// Gets the current item selected command.
        /// </summary>
        /// <value>The current item selected command.</value>
        public IMvxAsyncCommand<ItemViewModel> CurrentItemSelectedCommand { get; }

        /// <summary>
        /// Gets the add item command.
        /// </summary>
        /// <value>The add item command.</value>
        public IMvxAsyncCommand AddItemCommand { get; }

        /// <summary>
        /// Gets the synchronize project command.
        /// </summary>
        /// <value>The synchronize project command.</value>
        public IMvxAsyncCommand SynchronizeProjectCommand { get; }

        /// <summary>
        /// Gets or sets the show copy popup command.
        /// </summary>
        /// <value>The show copy popup command.</value>
        public IMvxCommand<ItemViewModel> ShowCopyPopupCommand
        {
            get => this.showCopyPopupCommand;

            set
            {
                if (object.Equals(this.ShowCopyPopupCommand, value))
                {
                    return;
                }

                this.showCopyPopupCommand = value;
                this.RaisePropertyChanged(() => this.ShowCopyPopupCommand);
            }
        }

        /// <summary>
        /// Gets the copy item command.
        /// </summary>
        /// <value>The copy item command.</value>
        public IMvxAsyncCommand<int> CopyItemCommand { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is synchronize now.
        /// </summary>
        /// <value><c>true</c> if this instance is synchronize now; otherwise, <c>false</c>.</value>
        public bool IsSyncNow
        {
            get => this.isSyncNow;

            set
            {
                if (this.isSyncNow == value)
                {
                    return;
                }

                this.isSyncNow = value;
                this.RaisePropertyChanged(() => this.IsSyncNow);
            }
        }

        /// <summary>
        /// Gets the current items.
        /// </summary>
        /// <value>The current items.</value>
        public List<ItemViewModel> CurrentItems
        {
            get => this.currentItems;

            private set
            {
                if (object.Equals(this.CurrentItems, value))
                {
                    return;
                }

                this.currentItems = value;
                this.RaisePropertyChanged(() => this.CurrentItems);
            }
        }

        /// <summary>
        /// Gets or sets the ordering items.
        /// </summary>
        /// <value>The ordering items.</value>
        public List<ItemOrderViewModel> OrderingItems
        {
            get => this.orderingItems;

            set
            {
                if (object.Equals(this.OrderingItems, value))
                {
                    return;
                }

                this.orderingItems = value;
                this.RaisePropertyChanged(() => this.OrderingItems);
            }
        }

        /// <summary>
        /// Gets or sets the current ordering.
        /// </summary>
        /// <value>The current ordering.</value>
        public ItemOrderViewModel CurrentOrdering
        {
            get => this.currentOrdering;

            set
            {
                if (object.Equals(this.currentOrdering, value))
                {
                    return;
                }

                // A different instance with the same order type is ignored, so choosing the same
                // sort again does not resort the list. A null value passes the first check and
                // throws here.
                if (this.currentOrdering?.OrderType == value.OrderType)
                {
                    return;
                }

                this.currentOrdering = value;
                this.RaisePropertyChanged(() => this.CurrentOrdering);
                // The list is resorted whenever the order type changes. This runs during Setup
                // too, while CurrentItems is still the empty list made in the constructor.
                this.ApplyOrdering(value, this.CurrentItems);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is view model busy.
        /// </summary>
        /// <value><c>true</c> if this instance is view model busy; otherwise, <c>false</c>.</value>
        public bool IsViewModelBusy
        {
            get => this.isViewModelBusy;

            set
            {
                if (value != this.isViewModelBusy)
                {
                    this.isViewModelBusy = value;
                    this.RaisePropertyChanged(() => this.IsViewModelBusy);

                    // The event fires only on a real change, after the property change is raised,
                    // so listeners see the new value.
                    this.IsViewModelBusyEvent?.Invoke(this, this.isViewModelBusy);
                }
            }
        }

        /// <summary>
        /// Gets the items count.
        /// </summary>
        /// <value>The items count.</value>
        public long ItemsCount
        {
            get => this.itemsCount;

            private set
            {
                if (this.itemsCount == value)
                {
                    return;
                }

                this.itemsCount = value;
                // ItemsCountFormat depends on ItemsCount, so both are raised when the count
                // changes.
                this.RaisePropertyChanged(() => this.ItemsCountFormat);
                this.RaisePropertyChanged(() => this.ItemsCount);
            }
        }

        /// <summary>
        /// Gets the items count format.
        /// </summary>
        /// <value>The items count format.</value>
        public string ItemsCountFormat => string.Format(this.textSource.GetText("ItemsCountPattern"), this.ItemsCount).ToUpper();

        /// <summary>
        /// Gets the items sorting label.
        /// </summary>
        /// <value>The items sorting label.</value>
        public string ItemsSortingLabel => this.textSource.GetText("ItemsSortingLabel");

        /// <summary>
        /// Gets the items sorting android title.
        /// </summary>
        /// <value>The items sorting android title.</value>
        public string ItemsSortingAndroidTitle => this.textSource.GetText("ItemsSortingAndroidTitle");

        /// <summary>
        /// Gets or sets the copy item dialog page view model.
        /// </summary>
        /// <value>The copy item dialog page view model.</value>
        public CopyItemDialogPageViewModel CopyItemDialogPageViewModel
        {
            get => this.copyItemDialogPageViewModel;

            set
            {
                if (object.Equals(this.CopyItemDialogPageViewModel, value))
                {
                    return;
                }

                this.copyItemDialogPageViewModel = value;
                this.RaisePropertyChanged(() => this.CopyItemDialogPageViewModel);
            }
        }

        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        /// <value>The selected item.</value>
        public ItemViewModel SelectedItem
        {
            get => this.selectedItem;

            set
            {
                if (object.Equals(this.SelectedItem, value))
                {
                    return;
                }

                this.selectedItem = value;
                this.RaisePropertyChanged(() => this.SelectedItem);
            }
        }

        /// <summary>
        /// Setups the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="itemsPageViewModel">The items page view model.</param>
        public void Setup(ItemsViewModelNavigationParameter parameter, ItemsPageViewModel itemsPageViewModel)
        {
            this.parameter = parameter;
            this.itemsPageViewModel = itemsPageViewModel;
            this.SetupCopyViewModel();
            // The ordering must be set up before SetItemsListSource, because ApplyOrdering reads
            // CurrentOrdering.OrderType and a null ordering would throw.
            this.InitializeOrderingLogic();
        }

        /// <summary>
        /// Sets the items list source.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="categoryId">The category identifier.</param>
        public void SetItemsListSource(IEnumerable<ItemViewModel> items, long categoryId)
        {
            this.categoryId = categoryId;
            // Incoming items are sorted with the current comparer before being counted, so the
            // count and the empty-state error follow the sorted list.
            this.ApplyOrdering(this.CurrentOrdering, items);
            this.ItemsCount = this.CurrentItems.Count;
            this.SetErrorViewOrItemsList();
        }

        /// <summary>
        /// Updates the items view model navigation parameter.
        /// </summary>
        /// <param name="itemsViewModelNavigationParameter">The items view model navigation parameter.</param>
        public void UpdateItemsViewModelNavigationParameter(ItemsViewModelNavigationParameter itemsViewModelNavigationParameter)
        {
            this.parameter = itemsViewModelNavigationParameter;
        }

        /// <summary>
        /// Determines whether [is synchronize in progress].
        /// </summary>
        /// <returns><c>true</c> if [is synchronize in progress]; otherwise, <c>false</c>.</returns>
        public Task<bool> IsSyncInProgress()
        {
            return this.itemsPageViewModel.IsSyncInProgress();
        }

        /// <summary>
        /// Applies the ordering.
        /// </summary>
        /// <param name="orderItem">The order item.</param>
        /// <param name="items">The items.</param>
        private void ApplyOrdering(ItemOrderViewModel orderItem, IEnumerable<ItemViewModel> items)
        {
            var comparer = this.comparerFactory.GetComparerByOrderType(orderItem.OrderType);
            // OrderBy is a stable sort, so items the comparer treats as equal keep their incoming
            // order.
            this.CurrentItems = items.OrderBy(item => item, comparer).ToList();
        }

        /// <summary>
        /// Initializes the ordering logic.
        /// </summary>
        private void InitializeOrderingLogic()
        {
            this.OrderingItems = new List<ItemOrderViewModel>
            {
                new ItemOrderViewModel(this.textSource.GetText("ItemsSortingTypeAZ")),
                new ItemOrderViewModel(this.textSource.GetText("ItemsSortingTypeDate"), OrderType.Date),
                new ItemOrderViewModel(this.textSource.GetText("ItemsSortingTypeInstaller"), OrderType.Installer),
                new ItemOrderViewModel(this.textSource.GetText("ItemsSortingTypeMainProduct"), OrderType.MainProduct),
            };

            // Title order is the starting sort. Setting it through the property also sorts the
            // current items.
            this.CurrentOrdering = this.OrderingItems.First();
        }

        /// <summary>
        /// Calls the current item selected command.
        /// </summary>
        /// <param name="itemViewModel">The item view model.</param>
        private async Task OnCurrentItemSelectedCommand(ItemViewModel itemViewModel)
        {
            this.IsViewModelBusy = true;

            // HierarchyId falls back to 0 and HierarchyLocalId falls back to an empty string when
            // no parameter has been given.
            await Task.Run(async () => await this.itemsPageViewModel.NavigateTo<ItemDetailsPageViewModel, ItemDetailsViewModelNavigationParameter>(new ItemDetailsViewModelNavigationParameter
            {
                ProjectId = itemViewModel.PenetrationInfo.ProjectId,
                PenetrationId = itemViewModel.PenetrationInfo.Id,
                PenetrationLocalId = itemViewModel.PenetrationInfo.LocalUniqueId,
                HierarchyId = this.parameter?.Id ?? 0,
                HierarchyLocalId = this.parameter?.LocalId ?? string.Empty,
                CategoryId = itemViewModel.CategoryId,
            }));

            // Busy is cleared only after navigation finishes; if navigation throws, it stays set
            // and the commands stay disabled.
            this.IsViewModelBusy = false;
        }

        /// <summary>
        /// Command used for adding new penetration
        /// </summary>
        private async Task OnAddItemCommandCommand()
        {
            this.metrics.TrackEvent("Click on Add New Item");
            this.IsViewModelBusy = true;

            var navParam = new ItemDetailsViewModelNavigationParameter()
            {
                CategoryId = this.categoryId,
            };

            // If there is a hierarchy id, the project comes from the parameter; if not, it is
            // taken from the project details. Either way, Setup must have supplied a parameter.
            if (this.parameter.Id != null)
            {
                // The cast is safe here because Id was checked for null just above.
                navParam.HierarchyId = (long)this.parameter.Id;
                navParam.HierarchyLocalId = this.parameter.LocalId;
                navParam.ProjectId = this.parameter.ProjectId;
            }
            else
            {
                navParam.ProjectId = this.parameter.ProjectDetails.ProjectId;
            }

            await Task.Run(async () => await this.itemsPageViewModel.NavigateTo<ItemDetailsPageViewModel, ItemDetailsViewModelNavigationParameter>(navParam));

            this.IsViewModelBusy = false;
        }

        /// <summary>
        /// Synchronizes the project command execute.
        /// </summary>
        private async Task SynchronizeProjectCommandExecute()
        {
            this.IsSyncNow = true;

            await Task.Run(async () =>
            {
                await this.itemsPageViewModel.StartSyncProject(true);
            });

            // The sync itself runs off the UI thread, and the flag is reset on the main thread
            // because the view is bound to it.
            await this.InvokeOnMainThreadAsync(() =>
            {
                this.IsSyncNow = false;
            });
        }

        /// <summary>
        /// Sets the error view or items list.
        /// </summary>
        private void SetErrorViewOrItemsList()
        {
            // A count of zero shows the empty-items error; any other count clears it.
            if (this.ItemsCount <= 0)
            {
                this.ErrorDisplayData.InitializeErrorData(ErrorDisplayDataType.NoInstances);
            }
            else
            {
                this.ErrorDisplayData.ResetErrorData();
            }
        }

        /// <summary>
        /// Setups the copy view model.
        /// </summary>
        private void SetupCopyViewModel()
        {
            this.CopyItemDialogPageViewModel = new CopyItemDialogPageViewModel("CopyText")
            {
                CopyItemCommand = this.CopyItemCommand,
            };
        }

        /// <summary>
        /// Copies the command execute.
        /// </summary>
        /// <param name="count">The count.</param>
        private async Task CopyCommandExecute(int count)
        {
            // The copy uses SelectedItem, not a command argument; the int parameter is only the
            // number of copies.
            if (this.SelectedItem == null)
            {
                return;
            }

            // ConfigureAwait(false) means nothing after this point is guaranteed to run on the UI
            // thread.
            await this.itemsPageViewModel.CreateCopies(this.SelectedItem, count).ConfigureAwait(false);
        }
    }
}
