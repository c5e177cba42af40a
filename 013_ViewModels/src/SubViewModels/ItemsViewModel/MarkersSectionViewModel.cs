/*
 * Places a new item on a floor plan by wrapping an IFloorPlanViewModel. When the floor plan raises
 * SelectedMarkerAdded, the coordinates are stored and the control panel is shown for non-blank
 * values. AddItemCommand builds navigation parameters and navigates to the item details page
 * through the items page model. These parameters hold project, category, selected floor plan,
 * coordinates, rotation and, when present, the hierarchy. Cancel hides the panel and removes the
 * marker. Setup must run before adding, since it supplies projectId and itemsPageViewModel;
 * ChangeCategory sets the category used for new items.
 */
using BusinessLogic.Interfaces;
using MvvmCross.Commands;
using MvvmCross.Localization;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Models;
using MvvmCross;
using Models.Extensions;
using Models.Helpers;
using Models.Messages;
using Xamarin.Essentials;
using ViewModels.SubViewModelsInterfaces;
using ViewModels.NavigationParameters;
using ViewModels.SubViewModelsInterfaces.ItemsViewModel;

namespace ViewModels.SubViewModels.ItemsViewModel
{
    public class MarkersSectionViewModel : MvxViewModel, IMarkersSectionViewModel
    {
        #region Private Properties

        private readonly IMvxLanguageBinder textSource;
        private bool isViewModelBusy;
        private string coordinates;
        private long categoryId;
        private long projectId;
        private long? hierarchyValueId;
        private string hierarchyLocalId;
        private ItemsPageViewModel itemsPageViewModel;

        #endregion

        #region Public Properties
        private IMvxAsyncCommand addItemCommand;

        public IMvxAsyncCommand AddItemCommand
        {
            get { return addItemCommand; }
            set
            {
                if (Equals(addItemCommand, value))
                {
                    return;
                }

                addItemCommand = value;
                RaisePropertyChanged(() => AddItemCommand);
            }
        }

        private IMvxCommand cancelCommand;

        public IMvxCommand CancelCommand
        {
            get { return cancelCommand; }
            set
            {
                if (Equals(cancelCommand, value))
                {
                    return;
                }

                cancelCommand = value;
                RaisePropertyChanged(() => CancelCommand);
            }
        }

        private IFloorPlanViewModel floorPlanViewModel;

        public IFloorPlanViewModel FloorPlanViewModel
        {
            get { return floorPlanViewModel; }
            set
            {
                if (Equals(floorPlanViewModel, value))
                {
                    return;
                }

                floorPlanViewModel = value;
                // Both floor-plan name properties are computed from this view model, so they are
                // announced with it.
                RaisePropertyChanged(() => NamesOfFloorplans);
                RaisePropertyChanged(() => NameOfSelectedFloorPlan);
                RaisePropertyChanged(() => FloorPlanViewModel);
            }
        }

        private bool isShowControlPanel;

        public bool IsShowControlPanel
        {
            get { return isShowControlPanel; }
            set
            {
                if (isShowControlPanel == value)
                {
                    return;
                }
                isShowControlPanel = value;
                RaisePropertyChanged(() => IsShowControlPanel);
            }
        }

        /// <summary>
        /// Builds a new list of file names on every read; FloorPlanViewModel must be set.
        /// </summary>
        public List<string> NamesOfFloorplans => FloorPlanViewModel.FloorPlans.Select(x => x.FloorPlan.FileName).ToList();

        /// <summary>
        /// Null when no floor plan is selected.
        /// </summary>
        public string NameOfSelectedFloorPlan => FloorPlanViewModel.SelectedFloorPlan?.FloorPlan.FileName;

        public string CancelText => textSource.GetText("ButtonCancelText");

        public string AddItemText => textSource.GetText("AddItem");

        public bool IsViewModelBusy
        {
            get { return isViewModelBusy; }
            set
            {
                if (value == isViewModelBusy)
                {
                    return;
                }
                isViewModelBusy = value;
                RaisePropertyChanged(() => IsViewModelBusy);
                // Listeners get the event only on an actual change, with the new value.
                IsViewModelBusyEvent?.Invoke(this, isViewModelBusy);
            }
        }
        #endregion

        public event EventHandler<bool> IsViewModelBusyEvent;
        public MarkersSectionViewModel(IFloorPlanViewModel floorPlanViewModel)
        {
            FloorPlanViewModel = floorPlanViewModel;
            textSource = new MvxLanguageBinder(string.Empty, string.Empty);
            // The command's can-execute check returns false while IsViewModelBusy is true.
            AddItemCommand = new MvxAsyncCommand(AddItemCommandExecute, canExecute: () => !IsViewModelBusy);
            CancelCommand = new MvxCommand(CancelCommandExecute);
            // OnItemMarkerAdded is attached here and is not detached anywhere in this class.
            FloorPlanViewModel.SelectedMarkerAdded += OnItemMarkerAdded;
        }

        #region Public Methods

        /// <summary>
        /// Stores the context for later AddItem calls, then sets up the floor plan with the same
        /// project, hierarchy and page.
        /// </summary>
        public async Task Setup(long projectId, long? hierarchyValueId, string hierarchyLocalId, ItemsPageViewModel itemsPageViewModel)
        {
            this.projectId = projectId;
            this.hierarchyValueId = hierarchyValueId;
            this.hierarchyLocalId = hierarchyLocalId;
            this.itemsPageViewModel = itemsPageViewModel;
            await FloorPlanViewModel.Setup(projectId, hierarchyValueId, itemsPageViewModel).ConfigureAwait(false);
        }

        public void ChangeCategory(long categoryId)
        {
            this.categoryId = categoryId;
            // The stored category is used for the next added item, and the floor plan receives it
            // as well.
            FloorPlanViewModel.ChangeCategory(categoryId);
        }

        public void RefreshFloorPlanMarkers()
        {
            FloorPlanViewModel.RefreshFloorPlanMarkers(true);
        }

        public async Task RefreshFloorPlans()
        {
            // Passes the page's navigation parameter Id, or null when the page or its parameters
            // are missing.
            await FloorPlanViewModel.RefreshFloorPlans(itemsPageViewModel?.NavigationParameters?.Id).ConfigureAwait(false);
        }

        public void CancelMarkerAdding()
        {
            CancelCommandExecute();
        }


        /// <summary>
        /// Only the stored values change; the next AddItem uses them.
        /// </summary>
        public void UpdateHierarchyInfo(long? hierarchyValueId, string hierarchyLocalId)
        {
            this.hierarchyValueId = hierarchyValueId;
            this.hierarchyLocalId = hierarchyLocalId;
        }

        public Task OnFloorPlanChoosen(string fileName)
        {
            return FloorPlanViewModel.OnFloorPlanChoosen(fileName);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Busy is set before navigation and cleared last. In between, the marker is removed and
        /// the panel hidden once navigation has finished.
        /// </summary>
        private async Task AddItemCommandExecute()
        {
            IsViewModelBusy = true;
            await AddItem();
            FloorPlanViewModel.RemoveMarker();
            IsShowControlPanel = false;
            IsViewModelBusy = false;
        }

        private void CancelCommandExecute()
        {
            IsShowControlPanel = false;
            FloorPlanViewModel.RemoveMarker();
        }

        /// <summary>
        /// Blank or whitespace coordinates hide the panel; for example, "" gives false and " 12,34"
        /// gives true.
        /// </summary>
        private void OnItemMarkerAdded(object sender, string coordinates)
        {
            this.coordinates = coordinates;
            IsShowControlPanel = !string.IsNullOrWhiteSpace(coordinates);
        }

        /// <summary>
        /// SelectedFloorPlan must be non-null, because its FloorPlan.Id is read without a check.
        /// </summary>
        private async Task AddItem()
        {
            ItemDetailsViewModelNavigationParameter navParam = new ItemDetailsViewModelNavigationParameter()
            {
                ProjectId = projectId,
                CategoryId = categoryId,
                FloorPlanId = FloorPlanViewModel.SelectedFloorPlan.FloorPlan.Id,
                Coordinates = coordinates,
                Rotation = FloorPlanViewModel.Rotation
            };

            // Hierarchy fields are set only when hierarchyValueId has a value; a null local id
            // becomes string.Empty.
            if (hierarchyValueId.HasValue)
            {
                navParam.HierarchyId = hierarchyValueId.Value;
                navParam.HierarchyLocalId = hierarchyLocalId ?? string.Empty;
            }

            // Navigation is started on a thread-pool task and awaited, so AddItem completes only
            // after NavigateTo returns.
            await Task.Run(async () =>
            {
                return await itemsPageViewModel.NavigateTo<ItemDetailsPageViewModel, ItemDetailsViewModelNavigationParameter>(navParam);
            });
        }

        #endregion
    }
}
