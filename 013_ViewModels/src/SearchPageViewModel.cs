/*
 * Runs a free-text search over projects, hierarchy values and items, and navigates to the page
 * that fits whichever result is tapped. SearchCommand stores the last non-blank request, queries
 * the three result kinds on a pool thread and replaces SearchItems with one combined collection;
 * ViewAppearing and NetworkChanged info events repeat the stored request. A tap is dispatched by
 * the result's runtime type to a helper that loads fuller data through the penetration, project or
 * hierarchy service before navigating. When that data is missing, the helper reports
 * UnknownException on the notification queue instead of navigating. IsHintVisible and
 * SearchItemsCountFormat are derived from SearchItems and ErrorDisplayData, so setters and the
 * search raise their change notifications too.
 */
using BusinessLogic.Interfaces;
using CrossCutting.Enums;
using CrossCutting.Events;
using DataAccess.Interfaces;
using Models;
using Models.SearchResults;
using Models.Service;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.ViewModels;
using System;
using System.Linq;
using System.Threading.Tasks;
using ViewModels.Extensions.Comparers;
using ViewModels.NavigationParameters;
using ViewModels.SubViewModels.SearchViewModel;

namespace ViewModels
{
    /// <summary>
    /// Represents a data context associated with
    /// <see cref="Views.SearchPage"/>.
    /// </summary>
    public class SearchPageViewModel : CommonViewModel
    {
        private readonly IDatabaseSearchProvider databaseSearchProvider;
        private readonly IProjectsService projectsService;
        private readonly IHierarchyService hierarchyService;
        private readonly IPenetrationService penetrationService;
        /// <summary>
        /// Last non-blank request that was submitted. It stays null until the first search, so the
        /// repeats from ViewAppearing and OnInfo do nothing before then.
        /// </summary>
        private string searchRequest;
        /// <summary>
        /// Each search replaces this collection as a whole instead of editing it, so change
        /// notifications start in the SearchItems setter.
        /// </summary>
        private MvxObservableCollection<BaseSearchResultViewModel> searchItems = new MvxObservableCollection<BaseSearchResultViewModel>();
        private ErrorDisplayDataViewModel errorDisplayData = new ErrorDisplayDataViewModel();

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchPageViewModel"/> class.
        /// </summary>
        /// <param name="databaseSearchProvider">Database search provider to get access to items, hierarchies and projects quickly</param>
        /// <param name="penetrationService">Service to work with penetrations</param>
        /// <param name="projectsService">Projects service</param>
        /// <param name="hierarchyService">Service to work with hierarchies</param>
        /// <param name="commonServiceAggregator">Common service aggregator instance.</param>
        public SearchPageViewModel(
            IDatabaseSearchProvider databaseSearchProvider,
            IPenetrationService penetrationService,
            IProjectsService projectsService,
            IHierarchyService hierarchyService,
            ICommonServiceAgregator commonServiceAggregator)
            : base(commonServiceAggregator)
        {
            this.databaseSearchProvider = databaseSearchProvider;
            this.projectsService = projectsService;
            this.hierarchyService = hierarchyService;
            this.penetrationService = penetrationService;

            SearchCommand = new MvxAsyncCommand<string>(SearchCommandExecute);
            ItemTappedCommand = new MvxAsyncCommand<BaseSearchResultViewModel>(ItemTappedCommandExecute);
        }

        /// <summary>
        /// Gets or sets the observable collection of search items.
        /// </summary>
        public MvxObservableCollection<BaseSearchResultViewModel> SearchItems
        {
            get => searchItems;
            set
            {
                // Reference comparison for these collections; the new collection built by each
                // search always gets past this check.
                if (Equals(SearchItems, value))
                {
                    return;
                }

                searchItems = value;
                // The dependent properties are raised as well, because their getters read
                // SearchItems.
                RaisePropertyChanged(() => SearchItemsCountFormat);
                RaisePropertyChanged(() => IsHintVisible);
                RaisePropertyChanged(() => SearchItems);
            }
        }

        /// <summary>
        /// Gets the formatted string with search items count.
        /// </summary>
        public string SearchItemsCountFormat =>
            string.Format(TextSource.GetText("SearchItemsCountPattern"), SearchItems.Count)
                .ToUpper();

        /// <summary>
        /// Gets if it shows that it is no data and there is no error.
        /// </summary>
        public bool IsHintVisible
        {
            get
            {
                // True only when no error is displayed and the list is empty, e.g. before the
                // first search. A search with no hits shows the NoSearchResult error instead, so
                // the hint stays hidden.
                var isEmpty = !ErrorDisplayData.IsVisible && !SearchItems.Any();

                return isEmpty;
            }
        }

        /// <summary>
        /// Gets the error display data.
        /// </summary>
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
                // IsHintVisible reads ErrorDisplayData.IsVisible, so it is notified whenever the
                // object is replaced.
                RaisePropertyChanged(() => IsHintVisible);
                RaisePropertyChanged(() => ErrorDisplayData);
            }
        }

        /// <summary>
        /// Gets search command.
        /// </summary>
        public IMvxAsyncCommand<string> SearchCommand { get; }

        /// <summary>
        /// Gets item tapped command.
        /// </summary>
        public IMvxAsyncCommand<BaseSearchResultViewModel> ItemTappedCommand { get; }

        public override async Task Initialize()
        {
            await base.Initialize();
            Title = TextSource.GetText("SearchLabel");
        }

        public override async void ViewAppearing()
        {
            base.ViewAppearing();
            // Re-runs the stored request so the results refresh when the page is shown again;
            // before any search, the blank check turns this into a no-op.
            await SearchCommandExecute(searchRequest).ConfigureAwait(false);
        }

        private async Task SearchCommandExecute(string searchRequest)
        {
            // Blank or whitespace input is ignored entirely: the previous request, results and
            // error state stay as they are.
            if (!string.IsNullOrWhiteSpace(searchRequest))
            {
                this.searchRequest = searchRequest;
                IsLoaderVisible = true;
                ErrorDisplayData.ResetErrorData();

                // The queries and the mapping run on the thread pool, and SearchItems is assigned
                // there before this method continues.
                await Task.Run(() => GetSearchResultsAndFillSearchItems(searchRequest));

                if (!SearchItems.Any())
                {
                    ErrorDisplayData.InitializeErrorData(ErrorDisplayDataType.NoSearchResult);
                }

                IsLoaderVisible = false;
                // ErrorDisplayData was changed in place above, which does not pass through its
                // setter, so IsHintVisible is notified here explicitly.
                await RaisePropertyChanged(() => IsHintVisible);
                await RaisePropertyChanged(() => SearchItemsCountFormat);
            }
        }

        protected override async void OnInfo(object sender, InfoEventArgs infoEventArgs)
        {
            if (infoEventArgs.Info == InfoState.NetworkChanged)
            {
                // A network change repeats the stored request; when there is no request yet,
                // nothing is queried.
                await SearchCommandExecute(searchRequest).ConfigureAwait(false);
            }

            base.OnInfo(sender, infoEventArgs);
        }

        private async Task GetSearchResultsAndFillSearchItems(string searchRequest)
        {
            // The three queries run one after another, not concurrently.
            var projectsSearchResult = await databaseSearchProvider.GetProjects(searchRequest).ConfigureAwait(false);
            var projectsSearchResultViewModels = projectsSearchResult
                .Select(MapProjectSearchResultToViewModel)
                .OrderBy(p => p.Title);

            var hierarchiesSearchResult = await databaseSearchProvider.GetHierarchies(searchRequest).ConfigureAwait(false);
            var hierarchySearchResultViewModels = hierarchiesSearchResult.Select(MapHierarchySearchResultToViewModel)
                .OrderBy(p => p.Title);

            var itemsSearchResult = await databaseSearchProvider.GetItems(searchRequest).ConfigureAwait(false);
            // Items are ordered with AlphanumComparer, while projects and hierarchies use the
            // default string order of Title.
            var itemSearchResultViewModels = itemsSearchResult.Select(MapItemSearchResultToViewModel).OrderBy(
                p => p.Title, new AlphanumComparer());

            // Union yields projects first, then hierarchies, then items, and drops any element
            // that equals one already yielded under the view models' equality.
            SearchItems = new MvxObservableCollection<BaseSearchResultViewModel>(projectsSearchResultViewModels.Union(hierarchySearchResultViewModels).Union(itemSearchResultViewModels));
        }

        private async Task ItemTappedCommandExecute(BaseSearchResultViewModel searchItemViewModel)
        {
            IsLoaderVisible = true;

            // A result of any type not listed here matches no case, so the tap only shows and
            // hides the loader.
            switch (searchItemViewModel)
            {
                case ItemSearchResultViewModel itemSearchResultViewModel:
                    await NavigateFromItemsSearchResult(itemSearchResultViewModel)
                        .ConfigureAwait(false);
                    break;

                case HierarchySearchResultViewModel hierarchySearchResultViewModel:
                    await NavigateFromHierarchySearchResult(hierarchySearchResultViewModel)
                        .ConfigureAwait(false);
                    break;

                case ProjectSearchResultViewModel projectSearchResultViewModel:
                    await NavigateFromProjectSearchResult(projectSearchResultViewModel).ConfigureAwait(false);
                    break;
            }

            // Also reached after a helper returns early on missing data, so the loader is hidden
            // in that case too.
            IsLoaderVisible = false;
        }

        private async Task NavigateFromItemsSearchResult(ItemSearchResultViewModel itemSearchResultViewModel)
        {
            // Looks up the full penetration by both the Id and the LocalUniqueId taken from the
            // search result.
            var penetrationEntity = await penetrationService
                .GetPenetrationFullById(itemSearchResultViewModel.ItemSearchResult.Id, itemSearchResultViewModel.ItemSearchResult.LocalUniqueId)
                .ConfigureAwait(false);

            // A missing penetration is reported through the notification queue as
            // UnknownException, and nothing is navigated.
            if (penetrationEntity is null)
            {
                notificationQueue.SetError(ErrorState.UnknownException);
                Log.Info("SearchPageViewModel Failed NavigateFromItemsSearchResult since GetPenetrationFullById return null");
                return;
            }

            // The deepest hierarchy level that is set becomes the HierarchyId passed to the
            // details page.
            long penetrationHierarchyId = GetPenetrationHierarchyId(penetrationEntity);

            // Id is nullable on the entity, and GetValueOrDefault passes 0 when it has no value.
            // The navigation is awaited, so the loader stays visible until it completes.
            await Task.Run(async () => await NavigateTo<ItemDetailsPageViewModel, ItemDetailsViewModelNavigationParameter>(
                new ItemDetailsViewModelNavigationParameter
                {
                    ProjectId = penetrationEntity.ProjectId,
                    PenetrationId = penetrationEntity.Id.GetValueOrDefault(),
                    PenetrationLocalId = penetrationEntity.LocalUniqueId,
                    HierarchyId = penetrationHierarchyId,
                }));
        }

        private async Task NavigateFromHierarchySearchResult(HierarchySearchResultViewModel hierarchySearchResultViewModel)
        {
            var projectDetailsEntity = await projectsService.GetProjectDetailsAsync(
                    hierarchySearchResultViewModel.HierarchySearchResult.ProjectId)
                .ConfigureAwait(false);

            var hierarchyValue = await hierarchyService.GetHierarchyValueById(hierarchySearchResultViewModel.HierarchySearchResult.Id);

            // Both lookups must succeed; if either returns null, the tap ends with an
            // UnknownException notification and a log entry.
            if (projectDetailsEntity is null || hierarchyValue is null)
            {
                notificationQueue.SetError(ErrorState.UnknownException);
                Log.Info("SearchPageViewModel Failed NavigateFromHierarchySearchResult since projectDetailsEntity or hierarchyValue is null");
                return;
            }

            // Last() requires the project to have at least one hierarchy. A value from any
            // hierarchy other than the project's last one opens the hierarchy value list page; a
            // value from the last hierarchy opens the items page instead.
            if (projectDetailsEntity.Project.Hierarchies.Last().Id != hierarchySearchResultViewModel.HierarchySearchResult.HierarchyId)
            {
                await Task.Run(async () => await NavigateTo<HierarchyValueListPageViewModel, HierarchyValueViewModelNavigationParameter>(
                    new HierarchyValueViewModelNavigationParameter
                    {
                        ProjectDetails = projectDetailsEntity,
                        Id = hierarchyValue.Id,
                        LocalId = hierarchyValue.LocalUniqueId,
                        HierarchyId = hierarchyValue.HierarchyId,
                        HierarchyName = hierarchyValue.Name,
                    }).ConfigureAwait(false));
            }
            else
            {
                // Unlike the hierarchy value list parameter, this one also carries ProjectId.
                var parameter = new ItemsViewModelNavigationParameter
                {
                    ProjectDetails = projectDetailsEntity,
                    Id = hierarchyValue.Id,
                    LocalId = hierarchyValue.LocalUniqueId,
                    HierarchyId = hierarchyValue.HierarchyId,
                    HierarchyName = hierarchyValue.Name,
                    ProjectId = hierarchyValue.ProjectId,
                };

                await Task.Run(async () => await NavigateTo<ItemsPageViewModel, ItemsViewModelNavigationParameter>(parameter).ConfigureAwait(false));
            }
        }

        private async Task NavigateFromProjectSearchResult(ProjectSearchResultViewModel projectSearchResultViewModel)
        {
            var projectDetailsEntity = await projectsService.GetProjectDetailsAsync(projectSearchResultViewModel.ProjectSearchResult.Id)
                .ConfigureAwait(false);

            if (projectDetailsEntity is null)
            {
                notificationQueue.SetError(ErrorState.UnknownException);
                Log.Info("SearchPageViewModel Failed NavigateFromHierarchySearchResult since projectDetailsEntity is null");
                return;
            }

            // Projects that have hierarchies open the hierarchy value list with only
            // ProjectDetails set; projects without any go straight to the items page.
            if (projectDetailsEntity.Project.Hierarchies.Any())
            {
                var parameter = new HierarchyValueViewModelNavigationParameter
                {
                    ProjectDetails = projectDetailsEntity,
                };

                await Task.Run(async () => await NavigateTo<HierarchyValueListPageViewModel, HierarchyValueViewModelNavigationParameter>(parameter).ConfigureAwait(false));
            }
            else
            {
                var parameter = new ItemsViewModelNavigationParameter
                {
                    ProjectDetails = projectDetailsEntity,
                };

                await Task.Run(async () => await NavigateTo<ItemsPageViewModel, ItemsViewModelNavigationParameter>(parameter).ConfigureAwait(false));
            }
        }

        private long GetPenetrationHierarchyId(PenetrationEntity penetrationEntity)
        {
            // Returns 0 when no level is set. Levels are checked from three down to one, so the
            // deepest one present wins: with level three null, level two 42 and level one 7, the
            // result is 42.
            var hierarchyId = 0L;
            if (penetrationEntity.HierarchyLevelThreeId.HasValue)
            {
                hierarchyId = penetrationEntity.HierarchyLevelThreeId.Value;
            }
            else if (penetrationEntity.HierarchyLevelTwoId.HasValue)
            {
                hierarchyId = penetrationEntity.HierarchyLevelTwoId.Value;
            }
            else if (penetrationEntity.HierarchyLevelOneId.HasValue)
            {
                hierarchyId = penetrationEntity.HierarchyLevelOneId.Value;
            }

            return hierarchyId;
        }

        /// <summary>
        /// The mapping helpers return the base type so the three sequences can be combined with
        /// Union into one collection.
        /// </summary>
        private BaseSearchResultViewModel MapProjectSearchResultToViewModel(ProjectSearchResult projectSearchResult)
        {
            return new ProjectSearchResultViewModel(projectSearchResult);
        }

        private BaseSearchResultViewModel MapHierarchySearchResultToViewModel(HierarchySearchResult hierarchySearchResult)
        {
            return new HierarchySearchResultViewModel(hierarchySearchResult);
        }

        private BaseSearchResultViewModel MapItemSearchResultToViewModel(ItemSearchResult itemSearchResult)
        {
            return new ItemSearchResultViewModel(itemSearchResult);
        }
    }
}
