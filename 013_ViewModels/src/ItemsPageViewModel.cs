/*
 * Drives a project page that lists item records, built from penetration data and grouped by
 * category, with list, floor-plan and marker sections handled by three injected sub-view-models.
 * Prepare hands the navigation parameter to the list and marker sections. Each time the view
 * appears, the page subscribes to their busy events and to floor-plan-change messages. ReloadData
 * then checks that the hierarchy still exists, reloads categories and items under a one-slot
 * semaphore, and refreshes the floor plans. The shared allItems list is filtered by the selected
 * category and passed to the list section whenever the list section is current. Info events for
 * the same project trigger reloads, and a deleted hierarchy closes the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using CrossCutting.Enums;
using CrossCutting.Events;
using MvvmCross.Commands;
using MvvmCross.Localization;
using MvvmCross.Logging;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Xamarin.Essentials;
using Models;
using Models.Messages;
using Models.Service;
using ViewModels.NavigationParameters;
using ViewModels.SubViewModels.ItemsViewModel;
using ViewModels.SubViewModelsInterfaces.ItemsViewModel;
using System.Threading;

namespace ViewModels
{
    public class ItemsPageViewModel : CommonViewModel<ItemsViewModelNavigationParameter>
    {
        #region Fields
        private readonly IPenetrationService penetrationService;
        private readonly IProjectsService projectService;
        private readonly IHierarchyService hierarchyService;
        private readonly IMvxMessenger messenger;
        private readonly IApplyChangesValidator applyChangesValidator;
        /// <summary>
        /// Kept so ViewDisappeared can unsubscribe the floor-plan message handler registered in
        /// ViewAppeared.
        /// </summary>
        private MvxSubscriptionToken chooseValueToken;

        private ItemCategoryViewModel selectedCategory;
        private string title;
        private ItemsSectionType currentSection;
        private ItemsViewModelNavigationParameter navigationParameters;
        private IItemsListSectionViewModel itemsListSectionViewModel;
        private IMarkersSectionViewModel markersSectionViewModel;
        private IChooseFloorPlanSectionViewModel chooseFloorPlanSectionViewModel;
        private string floorPlanTabTitle;
        /// <summary>
        /// Allows one category-and-items reload at a time, so overlapping reloads from ViewAppeared
        /// and OnInfo run one after the other instead of interleaving writes to Categories and
        /// allItems.
        /// </summary>
        private readonly SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1,1);
        /// <summary>
        /// Guards the loader flag writes made by CreateCopies.
        /// </summary>
        private readonly object keyLock = new object();
        /// <summary>
        /// Holds every loaded item for the current project or hierarchy, whatever its category; the
        /// list section only receives filtered views of it. FillItems replaces it with a new list
        /// rather than editing it.
        /// </summary>
        private List<ItemViewModel> allItems = new List<ItemViewModel>();
        #endregion

        public ItemsPageViewModel(
            IPenetrationService penetrationService,
            IProjectsService projectService,
            IHierarchyService hierarchyService,
            IItemsListSectionViewModel itemsListSectionViewModel,
            IMarkersSectionViewModel markersSectionViewModel,
            IChooseFloorPlanSectionViewModel chooseFloorPlanSectionViewModel,
            IMvxMessenger messenger,
            ICommonServiceAgregator commonServiceAgregator,
            IApplyChangesValidator applyChangesValidator) : base(commonServiceAgregator)
        {
            this.penetrationService = penetrationService;
            this.projectService = projectService;
            this.hierarchyService = hierarchyService;
            ItemsListSectionViewModel = itemsListSectionViewModel;
            MarkersSectionViewModel = markersSectionViewModel;
            ChooseFloorPlanSectionViewModel = chooseFloorPlanSectionViewModel;
            this.messenger = messenger;
            this.applyChangesValidator = applyChangesValidator;

            IsQrButtonVisible = true;
            IsSearchButtonVisible = true;
            IsSettingsButtonVisible = true;
            ChangeSectionCommand = new MvxCommand<ItemsSectionType>(ChangeSectionCommandExecute);
        }

        #region Properties
        public IMvxCommand<ItemsSectionType> ChangeSectionCommand { get; }

        private MvxObservableCollection<ItemCategoryViewModel> categories = new MvxObservableCollection<ItemCategoryViewModel>();
        public MvxObservableCollection<ItemCategoryViewModel> Categories
        {
            get => categories;
            set
            {
                if (Equals(Categories, value))
                    return;

                categories = value;
                RaisePropertyChanged();
            }
        }

        public string Title
        {
            get => title;
            set
            {
                if (string.Equals(title, value, StringComparison.Ordinal))
                    return;

                title = value;
                RaisePropertyChanged();
            }
        }

        public ItemsSectionType CurrentSection
        {
            get => currentSection;
            set
            {
                if (currentSection == value)
                    return;

                currentSection = value;
                // IsFloatingButtonVisible is computed from CurrentSection, so bindings to it are
                // notified here as well.
                RaisePropertyChanged(() => IsFloatingButtonVisible);
                RaisePropertyChanged();
            }
        }

        public ItemsViewModelNavigationParameter NavigationParameters
        {
            get => navigationParameters;
            private set
            {
                if (Equals(navigationParameters, value))
                    return;

                navigationParameters = value;
                RaisePropertyChanged();
            }
        }

        public IItemsListSectionViewModel ItemsListSectionViewModel
        {
            get => itemsListSectionViewModel;
            private set
            {
                if (Equals(itemsListSectionViewModel, value))
                    return;

                itemsListSectionViewModel = value;
                RaisePropertyChanged();
            }
        }

        public IMarkersSectionViewModel MarkersSectionViewModel
        {
            get => markersSectionViewModel;
            private set
            {
                if (Equals(markersSectionViewModel, value))
                    return;

                markersSectionViewModel = value;
                RaisePropertyChanged();
            }
        }

        public IChooseFloorPlanSectionViewModel ChooseFloorPlanSectionViewModel
        {
            get => chooseFloorPlanSectionViewModel;
            private set
            {
                if (Equals(chooseFloorPlanSectionViewModel, value))
                    return;

                chooseFloorPlanSectionViewModel = value;
                RaisePropertyChanged();
            }
        }

        public string FloorPlanTabTitle
        {
            get => floorPlanTabTitle;
            set
            {
                if (string.Equals(floorPlanTabTitle, value, StringComparison.Ordinal))
                    return;

                floorPlanTabTitle = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The floating button shows only while the list section is current.
        /// </summary>
        protected override bool IsFloatingButtonVisible => CurrentSection == ItemsSectionType.List;

        public ItemCategoryViewModel SelectedCategory
        {
            get => selectedCategory;
            set
            {
                if (Equals(selectedCategory, value))
                    return;

                // A null value is ignored, so once a category is set this setter cannot clear the
                // selection.
                if (value != null && !ReferenceEquals(SelectedCategory, value))
                {
                    selectedCategory = value;
                    RaisePropertyChanged();
                    // On a change, the marker section is moved to the new category and the current
                    // section is re-applied, which re-filters the list when it is showing.
                    MarkersSectionViewModel.ChangeCategory(SelectedCategory.CategoryId);
                    ChangeSectionCommandExecute(CurrentSection);
                }
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Declared async void, so the view lifecycle does not await it. Subscriptions are made
        /// before the reload so that busy events raised during the reload reach the loader.
        /// </summary>
        public override async void ViewAppeared()
        {
            base.ViewAppeared();
            ItemsListSectionViewModel.IsViewModelBusyEvent += IsViewModelBusyEvent;
            MarkersSectionViewModel.IsViewModelBusyEvent += IsViewModelBusyEvent;
            chooseValueToken = messenger.Subscribe<FloorPlanChangedMessage>(OnFloorPlanChoosen);

            // Floor plans are refreshed and the chooser is set up only when the hierarchy still
            // exists; otherwise ReloadData has already closed the page.
            if (await ReloadData().ConfigureAwait(false))
            {
                await MarkersSectionViewModel.RefreshFloorPlans().ConfigureAwait(false);
                SetupChooseFloorPlanSection();
            }
        }

        /// <summary>
        /// Undoes each subscription made in ViewAppeared, so handlers do not pile up across
        /// repeated appearances.
        /// </summary>
        public override void ViewDisappeared()
        {
            base.ViewDisappeared();
            ItemsListSectionViewModel.IsViewModelBusyEvent -= IsViewModelBusyEvent;
            MarkersSectionViewModel.IsViewModelBusyEvent -= IsViewModelBusyEvent;
            messenger.Unsubscribe<FloorPlanChangedMessage>(chooseValueToken);
        }

        /// <summary>
        /// The parameter is stored first because the sub-view-models and later reloads read
        /// NavigationParameters. The title falls back to the project name when the hierarchy name
        /// is null or empty.
        /// </summary>
        public override async void Prepare(ItemsViewModelNavigationParameter parameter)
        {
            NavigationParameters = parameter;
            ItemsListSectionViewModel.Setup(parameter, this);
            await MarkersSectionViewModel.Setup(parameter.ProjectDetails.ProjectId, parameter.Id, parameter.LocalId, this)
                .ConfigureAwait(false);
            Title = string.IsNullOrEmpty(parameter.HierarchyName) ? parameter.ProjectDetails.ProjectName : parameter.HierarchyName;
        }

        /// <summary>
        /// Shows the loader, asks the service for copyCount copies of the item, and reloads only
        /// the items, leaving categories as they are. It then starts a project sync that stays
        /// silent when offline. The loader is hidden in finally, so it is cleared even if copying
        /// or syncing throws; the exception still reaches the caller.
        /// </summary>
        public async Task CreateCopies(ItemViewModel item, int copyCount)
        {
            await InvokeOnMainThreadAsync(() =>
            {
                lock (keyLock)
                {
                    IsLoaderVisible = true;
                }
            });

            try
            {
                await Task.Run(async () =>
                {
                    await penetrationService.CopyPenetration(
                            item.PenetrationInfo.Id, item.PenetrationInfo.LocalUniqueId, copyCount)
                        .ConfigureAwait(false);

                    await FillItems().ConfigureAwait(false);
                    // Passing false keeps an offline device from showing the connection error
                    // after a copy.
                    await StartSyncProject(false).ConfigureAwait(false);
                });
            }
            finally
            {
                await InvokeOnMainThreadAsync(() =>
                {
                    lock (keyLock)
                    {
                        IsLoaderVisible = false;
                    }
                });
            }
        }

        public Task<bool> IsSyncInProgress()
        {
            return applyChangesValidator.IsProjectSyncing(NavigationParameters.ProjectDetails.ProjectId);
        }

        /// <summary>
        /// Syncs only while online; offline it shows the forced connection error unless the caller
        /// passes false, as CreateCopies does.
        /// </summary>
        public async Task StartSyncProject(bool showNoConnectionError = true)
        {
            if (connection.IsOnline)
            {
                await projectService.SynchronizeProjectAsync(NavigationParameters.ProjectDetails.ProjectId)
                    .ConfigureAwait(false);
            }
            else if (showNoConnectionError)
            {
                await ShowForceErrorConnectionMessage().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Events of another type, or for another project, go only to the base handler. A Created
        /// event also refreshes the floor plans and the chooser after reloading; Deleted and
        /// SyncFinished events reload categories and items only.
        /// </summary>
        protected override async void OnInfo(object sender, InfoEventArgs infoEventArgs)
        {
            if (infoEventArgs is ProjectsInfoEventArgs e && GetProjectId() == e.ProjectId)
            {
                switch (infoEventArgs.Info)
                {
                    case InfoState.Created:
                        if (await ReloadData().ConfigureAwait(false))
                        {
                            await MarkersSectionViewModel.RefreshFloorPlans().ConfigureAwait(false);
                            SetupChooseFloorPlanSection();
                        }
                        break;
                    case InfoState.Deleted:
                    case InfoState.SyncFinished:
                        await ReloadData().ConfigureAwait(false);
                        break;
                }
            }

            // The base handler runs for every event, after any reload started here has finished.
            base.OnInfo(sender, infoEventArgs);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Gives the chooser the marker section's floor-plan names and current choice. The tab
        /// title is the chosen floor plan's name, or the localized default text when that name is
        /// null or blank.
        /// </summary>
        private void SetupChooseFloorPlanSection()
        {
            ChooseFloorPlanSectionViewModel.Setup(MarkersSectionViewModel.NamesOfFloorplans,
                MarkersSectionViewModel.NameOfSelectedFloorPlan,
                true
            );

            var currentFloorPlanName = MarkersSectionViewModel.NameOfSelectedFloorPlan;
            FloorPlanTabTitle = !string.IsNullOrWhiteSpace(currentFloorPlanName)
                ? currentFloorPlanName
                : TextSource.GetText("ItemsFloorsplanButtonText");
        }

        /// <summary>
        /// An empty file name leaves the tab title unchanged and does not cancel marker adding, but
        /// it is still passed to the marker section.
        /// </summary>
        private void OnFloorPlanChoosen(FloorPlanChangedMessage floorPlanChangedMessage)
        {
            if (!string.IsNullOrEmpty(floorPlanChangedMessage.FloorPlanFileName))
            {
                FloorPlanTabTitle = floorPlanChangedMessage.FloorPlanFileName;

                MarkersSectionViewModel.CancelMarkerAdding();
            }

            MarkersSectionViewModel.OnFloorPlanChoosen(floorPlanChangedMessage.FloorPlanFileName);
        }

        /// <summary>
        /// Copies the busy state of either sub-view-model onto the page loader; whichever event is
        /// raised last wins.
        /// </summary>
        private void IsViewModelBusyEvent(object sender, bool isBusy)
        {
            IsLoaderVisible = isBusy;
        }

        /// <summary>
        /// Only the list section needs work here; the floor-plan and marker sections are shown
        /// without recalculation. Errors are logged and swallowed, and the section change is kept.
        /// </summary>
        private void ChangeSectionCommandExecute(ItemsSectionType section)
        {
            try
            {
                CurrentSection = section;
                switch (section)
                {
                    case ItemsSectionType.List:
                        // A real category, with an id of 0 or more, shows only its own items. For
                        // example, with categories 3 and 5 plus the -1 all-items entry, selecting
                        // 5 passes only the items with CategoryId 5.
                        if (SelectedCategory?.CategoryId >= 0)
                        {
                            ItemsListSectionViewModel.SetItemsListSource(
                                allItems.Where(item => item.CategoryId == SelectedCategory.CategoryId),
                                SelectedCategory.CategoryId
                            );
                        }
                        else
                        {
                            // The -1 all-items entry shows every item whose category is in the
                            // loaded list, so items whose category is not loaded are left out.
                            ItemsListSectionViewModel.SetItemsListSource(
                                allItems.Where(item => Categories.Any(c => c.CategoryId == item.CategoryId)),
                                SelectedCategory.CategoryId
                            );
                        }

                        break;
                    case ItemsSectionType.FloorPlans:
                        break;
                    case ItemsSectionType.Markers:
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.ErrorException("ItemsPageViewModel Failed to chagnge sections", ex);
            }
        }

        private ItemViewModel PenetrationInfoToItemViewModel(PenetrationInfo penetrationInfo)
        {
            return new ItemViewModel(penetrationInfo);
        }

        /// <summary>
        /// With a positive ProjectId and a hierarchy Id in the parameter, the query is narrowed to
        /// that hierarchy; otherwise it loads all items for the ProjectDetails project id, with no
        /// hierarchy filter. Both calls pass the category ids currently loaded, so FillCategories
        /// must run first.
        /// </summary>
        private async Task<IEnumerable<ItemViewModel>> LoadPenetrations()
        {
            var categoryIds = Categories.Select(x => x.CategoryId).ToList();
            var penetrations = NavigationParameters.ProjectId > 0 && NavigationParameters.Id != null
                ? await penetrationService.GetPenetrationInfoList(NavigationParameters.ProjectId, categoryIds, NavigationParameters.Id.Value).ConfigureAwait(false)
                : await penetrationService.GetPenetrationInfoList(NavigationParameters.ProjectDetails.ProjectId, categoryIds, null).ConfigureAwait(false);
           
            return penetrations.Select(PenetrationInfoToItemViewModel);
        }

        /// <summary>
        /// Categories come back sorted by id, and the all-items entry with id -1 is appended last.
        /// It is therefore always present, and it is the only entry when the project has no
        /// categories.
        /// </summary>
        private async Task<IEnumerable<ItemCategoryViewModel>> LoadCategories()
        {
            var projectId = GetProjectId();
            var categories = (await projectService.GetProjectCategoriesAsync(projectId).ConfigureAwait(false))
                .OrderBy(subProject => subProject.CategoryId)
                .ToList();

            categories.Add(new SubProjectEntity { CategoryId = -1, CategoryName = TextSource.GetText("AllItemsLabel") });
            return categories.Select(ToItemCategoryViewModel);
        }

        private long GetProjectId()
        {
            return NavigationParameters.ProjectDetails.ProjectId;
        }

        private ItemCategoryViewModel ToItemCategoryViewModel(SubProjectEntity subProjectEntity)
        {
            return new ItemCategoryViewModel(subProjectEntity);
        }

        /// <summary>
        /// Returns true after a full reload. When the shown hierarchy has been deleted, it waits
        /// 200 ms, closes the page and returns false, so callers skip the floor-plan work.
        /// </summary>
        private async Task<bool> ReloadData()
        {
            var isReloaded = false;

            if (await CheckIfCurrentHierarchyNotDeleted().ConfigureAwait(false))
            {
                await FillItemsAndCategories().ConfigureAwait(false);
                isReloaded = true;
            }
            else
            {
                await Task.Delay(200);
                await Close().ConfigureAwait(false);
            }

            return isReloaded;
        }

        private async Task FillItemsAndCategories()
        {
            // The loader is switched off also when a load throws; the failure is logged.
            IsLoaderVisible = true;
            // Waits for any reload already running before touching Categories and allItems.
            // Categories load before items because the item query uses their ids.
            await semaphoreSlim.WaitAsync();
            try
            {
                await FillCategories().ConfigureAwait(false);
                await FillItems().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Log.ErrorException("ItemsPageViewModel Failed to load items", ex);
            }
            finally
            {
                semaphoreSlim.Release();
                IsLoaderVisible = false;
            }
        }

        private async Task FillItems()
        {
            await Task.Run(async () =>
            {
                var items = await LoadPenetrations().ConfigureAwait(false);
                // The whole list is swapped for a new one, so code still holding the old list does
                // not see a partly built result.
                return allItems = new List<ItemViewModel>(items);
            });

            MarkersSectionViewModel.RefreshFloorPlanMarkers();

            // The list is re-filtered only while it is showing; the other sections pick up the new
            // items the next time the list section is chosen.
            if (CurrentSection == ItemsSectionType.List)
                ChangeSectionCommandExecute(ItemsSectionType.List);
        }

        /// <summary>
        /// Keeps the chosen category across reloads when its id still exists, rebinding it to the
        /// new instance from the fresh collection. Otherwise it selects the first entry, which is
        /// the lowest id, or -1 when the project has no categories.
        /// </summary>
        private async Task FillCategories()
        {
            var categories = await LoadCategories().ConfigureAwait(false);
            Categories = new MvxObservableCollection<ItemCategoryViewModel>(categories);

            if (SelectedCategory == null || Categories.All(x => x.CategoryId != SelectedCategory.CategoryId))
            {
                SelectedCategory = Categories.First();
            }
            else
            {
                // Choosing the fresh instance lets the SelectedCategory setter run its marker and
                // list updates whenever that instance is not Equal to the old one.
                SelectedCategory = Categories.FirstOrDefault(x => x.CategoryId == SelectedCategory.CategoryId);
            }
        }

        /// <summary>
        /// With neither an Id nor a LocalId, the page is project-wide and counts as present.
        /// Otherwise the hierarchy is looked up. A null result means it is gone, so the hierarchy
        /// fields are cleared and false is returned. A found value copies the latest id, hierarchy
        /// id, name and local id into the parameter and passes them to both sub-view-models, so
        /// they work with the refreshed values.
        /// </summary>
        private async Task<bool> CheckIfCurrentHierarchyNotDeleted()
        {
            var isHierarchyNotDeleted = true;

            if (NavigationParameters.Id != null || NavigationParameters.LocalId != null)
            {
                var updatedHierarchyValue = 
                    await hierarchyService.GetUpdatedHierarchyValue(NavigationParameters.Id, NavigationParameters.LocalId).ConfigureAwait(false);

                if (updatedHierarchyValue==null)
                {
                    NavigationParameters.Id = null;
                    NavigationParameters.HierarchyId = 0;
                    NavigationParameters.HierarchyName = string.Empty;
                    NavigationParameters.LocalId = string.Empty;
                    isHierarchyNotDeleted = false;
                }
                else
                {
                    NavigationParameters.Id = updatedHierarchyValue.Id;
                    NavigationParameters.HierarchyId = updatedHierarchyValue.HierarchyId;
                    NavigationParameters.HierarchyName = updatedHierarchyValue.Name;
                    NavigationParameters.LocalId = updatedHierarchyValue.LocalUniqueId;

                    ItemsListSectionViewModel.UpdateItemsViewModelNavigationParameter(NavigationParameters);
                    MarkersSectionViewModel.UpdateHierarchyInfo(NavigationParameters.Id, NavigationParameters.LocalId);
                }
            }

            return isHierarchyNotDeleted;
        }
        #endregion
    }
}
