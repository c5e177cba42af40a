/*
 * Shows one level of a project's hierarchy values and lets the user go down a level, open the
 * items of a last-level value, add a value, or sync the project. Prepare stores the navigation
 * parameter and sets the title. Init runs on every ViewAppearing and after a finished sync of this
 * project: it checks that the current parent value still exists, closes the page if it doesn't,
 * and otherwise reloads project details and the sorted child values. The navigation parameter
 * object is mutable shared state: Init, the deletion check and AnyHierarchies write back into it,
 * and the command handlers read it to build parameters for the next page.
 */
using BusinessLogic.Interfaces;
using CrossCutting.Enums;
using CrossCutting.Events;
using Models;
using Models.Service;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ViewModels.Extensions.Comparers;
using ViewModels.NavigationParameters;
using ViewModels.SubViewModels;

namespace ViewModels
{
    /// <summary>
    /// One instance of this page is used for each level. Selecting a value that is not on the last
    /// level opens a new instance with that value as its parent.
    /// </summary>
    public class HierarchyValueListPageViewModel : CommonViewModel<HierarchyValueViewModelNavigationParameter>
    {
        private readonly IHierarchyService hierarchyService;
        private readonly IProjectsService projectsService;

        /// <summary>
        /// Starts as an empty collection so that bindings have a list before the first Init
        /// finishes.
        /// </summary>
        private MvxObservableCollection<HierarchyValueViewModel> hierarchyValues = new MvxObservableCollection<HierarchyValueViewModel>();
        private bool isAddHierarchyEnabled;
        private bool isSyncNow;
        private HierarchyValueViewModelNavigationParameter navigationParameters;

        /// <summary>
        /// Filled by Init when a level has no values, and cleared when values are present.
        /// </summary>
        public ErrorDisplayDataViewModel ErrorDisplayData { get; } = new ErrorDisplayDataViewModel();

        public HierarchyValueListPageViewModel(IHierarchyService hierarchyService, IProjectsService projectsService, ICommonServiceAgregator commonServiceAgregator)
            : base(commonServiceAgregator)
        {
            IsQrButtonVisible = true;
            IsSearchButtonVisible = true;
            IsSettingsButtonVisible = true;

            HierarchySelectedCommand = new MvxAsyncCommand<HierarchyValueViewModel>(OnHierarchySelectedCommand);
            SynchronizeProjectCommand = new MvxAsyncCommand(SynchronizeProjectCommandExecute);
            // The add command can only run while the loader is hidden. OnAddHierarchyValueCommand
            // repeats that check for calls that come in while navigation is in progress.
            AddHierarchyValueCommand = new MvxAsyncCommand(OnAddHierarchyValueCommand, () => !IsLoaderVisible);

            this.hierarchyService = hierarchyService;
            this.projectsService = projectsService;
        }

        public MvxObservableCollection<HierarchyValueViewModel> HierarchyValues
        {
            get => hierarchyValues;
            private set
            {
                // Init always builds a new collection, so a reload always replaces the list and
                // raises the change.
                if (Equals(HierarchyValues, value))
                    return;

                hierarchyValues = value;
                RaisePropertyChanged(() => HierarchyValues);
            }
        }

        public IMvxAsyncCommand<HierarchyValueViewModel> HierarchySelectedCommand { get; }
        public IMvxAsyncCommand SynchronizeProjectCommand { get; }
        public IMvxAsyncCommand AddHierarchyValueCommand { get; }

        public bool IsAddHierarchyEnabled
        {
            get => isAddHierarchyEnabled;
            set
            {
                if (isAddHierarchyEnabled == value)
                    return;

                isAddHierarchyEnabled = value;
                // IsFloatingButtonVisible is derived from this flag, so its change is raised as
                // well.
                RaisePropertyChanged(() => IsFloatingButtonVisible);
                RaisePropertyChanged(() => IsAddHierarchyEnabled);
            }
        }

        public bool IsSyncNow
        {
            get => isSyncNow;
            set
            {
                if(isSyncNow == value)
                {
                    return;
                }
                isSyncNow = value;
                RaisePropertyChanged(() => IsSyncNow);
            }
        }

        public HierarchyValueViewModelNavigationParameter NavigationParameters
        {
            get => navigationParameters;
            private set
            {
                if (Equals(navigationParameters, value))
                {
                    return;
                }

                navigationParameters = value;
                RaisePropertyChanged(() => NavigationParameters);
            }
        }

        protected override bool IsFloatingButtonVisible => IsAddHierarchyEnabled;

        public override async void ViewAppearing()
        {
            base.ViewAppearing();

            // Reloading each time the view appears refreshes the list after returning from a child
            // page or the add page. Init catches its own exceptions, which matters because this
            // method is async void.
            await Init().ConfigureAwait(false);
        }

        public override void Prepare(HierarchyValueViewModelNavigationParameter parameter)
        {
            NavigationParameters = parameter;

            UpdateTitle();
        }

        private void UpdateTitle()
        {
            if (NavigationParameters != null)
            {
                // The root level has no HierarchyName, so the project name is used. An empty name
                // left by the deletion check is not null, so it does not fall back.
                Title = NavigationParameters.HierarchyName ?? NavigationParameters.ProjectDetails?.ProjectName;
            }
        }

        protected override async void OnInfo(object sender, InfoEventArgs infoEventArgs)
        {
            // Only the SyncFinished event for this page's project triggers a reload. Every event
            // is still passed on to the base handler.
            if (infoEventArgs.Info == InfoState.SyncFinished && infoEventArgs is ProjectsInfoEventArgs projectsInfoEventArgs
                && projectsInfoEventArgs.ProjectId == NavigationParameters.ProjectDetails.ProjectId)
            {
                await Init().ConfigureAwait(false);
                UpdateTitle();
            }

            base.OnInfo(sender, infoEventArgs);
        }

        /// <summary>
        /// The loader stays visible while navigation is in progress. If Hierarchies holds levels 1,
        /// 2 and 3 and the selected value belongs to level 2, a new list page opens for its level-3
        /// children. A level-3 value opens the items page instead.
        /// </summary>
        private async Task OnHierarchySelectedCommand(HierarchyValueViewModel hierarchyValueViewModel)
        {
            IsLoaderVisible = true;

            if (NavigationParameters.ProjectDetails.Project.Hierarchies.Last().Id != hierarchyValueViewModel.HierarchyValue.HierarchyId)
            {
                await Task.Run(async () =>
                {
                    return await NavigateTo<HierarchyValueListPageViewModel, HierarchyValueViewModelNavigationParameter>(
                        new HierarchyValueViewModelNavigationParameter
                        {
                            ProjectDetails = NavigationParameters.ProjectDetails,
                            Id = hierarchyValueViewModel.HierarchyValue.Id,
                            LocalId = hierarchyValueViewModel.HierarchyValue.LocalUniqueId,
                            HierarchyId = hierarchyValueViewModel.HierarchyValue.HierarchyId,
                            HierarchyName = hierarchyValueViewModel.HierarchyValue.Name
                        }).ConfigureAwait(false);
                });
            }
            else
            {
                var parameter = new ItemsViewModelNavigationParameter
                {
                    Id = hierarchyValueViewModel.HierarchyValue.Id,
                    LocalId = hierarchyValueViewModel.HierarchyValue.LocalUniqueId,
                    HierarchyId = hierarchyValueViewModel.HierarchyValue.HierarchyId,
                    HierarchyName = hierarchyValueViewModel.HierarchyValue.Name,
                    ProjectDetails = NavigationParameters.ProjectDetails,
                    ProjectId = hierarchyValueViewModel.HierarchyValue.ProjectId
                };

                await Task.Run(async () => { return await NavigateTo<ItemsPageViewModel, ItemsViewModelNavigationParameter>(parameter).ConfigureAwait(false); });
            }

            // We await here so that the user will identify that  the click has been handled long enought
            await Task.Delay(100);
            IsLoaderVisible = false;
        }

        /// <summary>
        /// Exceptions are logged and queued as UnknownException rather than rethrown, because
        /// callers such as ViewAppearing and OnInfo are async void.
        /// </summary>
        private async Task Init()
        {
            try
            {
                var isHierarchyNotDeleted = await CheckIfCurrentHierarchyNotDeleted().ConfigureAwait(false);
                if (isHierarchyNotDeleted)
                {
                    // Project details are fetched again on each load, so changes such as
                    // HierarchyValueEditable are picked up. The new details replace the object on
                    // the shared navigation parameter.
                    NavigationParameters.ProjectDetails = await projectsService.GetProjectDetailsAsync(NavigationParameters.ProjectDetails.ProjectId).ConfigureAwait(false);
                    //Maybe project info was changed
                    IsAddHierarchyEnabled = NavigationParameters.ProjectDetails.Project.HierarchyValueEditable;

                    var hierarchyValueViewModels = await LoadHierarchyValues().ConfigureAwait(false);
                    HierarchyValues = new MvxObservableCollection<HierarchyValueViewModel>(hierarchyValueViewModels);

                    if (!HierarchyValues.Any())
                    {
                        // The empty-state message depends on whether adding is allowed.
                        ErrorDisplayData.InitializeErrorData(IsAddHierarchyEnabled ? ErrorDisplayDataType.NoHierarchyValues : ErrorDisplayDataType.NoHierarchyValuesNoAdding);
                    }
                    else
                    {
                        ErrorDisplayData.ResetErrorData();
                    }
                }
                else
                {
                    // When the parent value is gone, the page waits briefly and then closes
                    // itself.
                    await Task.Delay(250);
                    await Close().ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                Log.ErrorException("Failed to init HierarchyValueListPageViewModel", ex);
                notificationQueue.SetError(ErrorState.UnknownException);
            }
        }

        private async Task SynchronizeProjectCommandExecute()
        {
            // IsSyncNow is set before the background work and reset on the main thread in finally,
            // so it is cleared even after a failure. The list itself is not reloaded here; OnInfo
            // reloads it when SyncFinished arrives for this project.
            IsSyncNow = true;
            try
            {
                await Task.Run(async () =>
                {
                    // While offline, only the connection error message is shown and no sync is
                    // attempted.
                    if (connection.IsOnline)
                    {
                        await projectsService.SynchronizeProjectAsync(NavigationParameters.ProjectDetails.ProjectId).ConfigureAwait(false);
                    }
                    else
                    {
                        await ShowForceErrorConnectionMessage().ConfigureAwait(false);
                    }
                });
            }
            catch (Exception ex)
            {
                Log.ErrorException("Failed to synchronize project", ex);
                notificationQueue.SetError(ErrorState.UnknownException);
            }
            finally
            {
                await InvokeOnMainThreadAsync(() => IsSyncNow = false);
            }
        }

        /// <summary>
        /// Returns false only when a parent value was given and the lookup now returns null. The
        /// root level, with no Id and a null LocalId, returns true without a lookup. Here an empty
        /// LocalId still counts as present, unlike the IsNullOrEmpty check in
        /// OnAddHierarchyValueCommand.
        /// </summary>
        private async Task<bool> CheckIfCurrentHierarchyNotDeleted()
        {
            var isHierarchyNotDeleted = true;
            if (NavigationParameters.Id.HasValue || NavigationParameters.LocalId != null)
            {
                var currentHierarchyValue = await hierarchyService.GetUpdatedHierarchyValue(NavigationParameters.Id, NavigationParameters.LocalId).ConfigureAwait(false);
                if (currentHierarchyValue == null)
                {
                    // The parent fields are cleared so the parameter no longer points to the
                    // deleted value.
                    NavigationParameters.Id = null;
                    NavigationParameters.HierarchyId = 0;
                    NavigationParameters.HierarchyName = string.Empty;
                    NavigationParameters.LocalId = string.Empty;

                    isHierarchyNotDeleted = false;
                }
                else
                {
                    // The stored Id, level, name and local id are copied back, so later loads, the
                    // title and add navigation use the current values.
                    NavigationParameters.Id = currentHierarchyValue.Id;
                    NavigationParameters.HierarchyId = currentHierarchyValue.HierarchyId;
                    NavigationParameters.HierarchyName = currentHierarchyValue.Name;
                    NavigationParameters.LocalId = currentHierarchyValue.LocalUniqueId;
                }
            }

            return isHierarchyNotDeleted;
        }

        /// <summary>
        /// With a parent Id, the children of that value are loaded; otherwise the first-level
        /// values of the project are loaded. A parent known only by LocalId falls into the
        /// first-level branch.
        /// </summary>
        private async Task<IEnumerable<HierarchyValueViewModel>> LoadHierarchyValues()
        {
            IEnumerable<HierarchyValueInfo> hierarchyValues;

            if (NavigationParameters.Id.HasValue)
                hierarchyValues = await hierarchyService.GetHierarchyValues(NavigationParameters.ProjectDetails.ProjectId, NavigationParameters.Id.Value).ConfigureAwait(false);
            else
                hierarchyValues = await hierarchyService.GetFirstLevelHierarchyValues(NavigationParameters.ProjectDetails.ProjectId).ConfigureAwait(false);

            // The sort by Title uses AlphanumComparer and is deferred. It runs when Init copies
            // the result into a new collection.
            return hierarchyValues.Select(ToViewModel).OrderBy(h => h.Title, new AlphanumComparer());
        }

        private HierarchyValueViewModel ToViewModel(HierarchyValueInfo hierarchyValueInfo)
        {
            return new HierarchyValueViewModel(hierarchyValueInfo);
        }

        /// <summary>
        /// Works out which level the new value belongs to and opens the add page with the current
        /// value as its parent. At the root, the first hierarchy is used. Otherwise the level after
        /// the current one is used: with Hierarchies ids [5, 8, 9] and HierarchyId 8, IndexOf gives
        /// 1, so the level at index 2 (id 9) is chosen.
        /// </summary>
        private async Task OnAddHierarchyValueCommand()
        {
            // Do not execute the command if it was already executed or hierarchies are unavailable
            if (IsLoaderVisible || !IsAddHierarchyEnabled || !await AnyHierarchies().ConfigureAwait(false))
            {
                return;
            }

            // Showing the loader makes the guard above and the command's CanExecute reject
            // repeated taps until navigation returns.
            IsLoaderVisible = true;

            HierarchyEntity hierarchy;
            if (NavigationParameters.Id == null && string.IsNullOrEmpty(NavigationParameters.LocalId))
            {
                hierarchy = NavigationParameters.ProjectDetails.Project.Hierarchies.FirstOrDefault();
            }
            else
            {
                var currentLevelHierarchy = NavigationParameters.ProjectDetails.Project.Hierarchies.FirstOrDefault(h => h.Id == NavigationParameters.HierarchyId);
                var currentLevelHierarchyIndex = NavigationParameters.ProjectDetails.Project.Hierarchies.IndexOf(currentLevelHierarchy);
                hierarchy = NavigationParameters.ProjectDetails.Project.Hierarchies[currentLevelHierarchyIndex + 1];
            }

            await Task.Run(async () =>
            {
                return await NavigateTo<AddHierarchyValuePageViewModel, AddHierarchyValueViewModelNavigationParameter>(
                    new AddHierarchyValueViewModelNavigationParameter
                    {
                        ProjectDetails = NavigationParameters.ProjectDetails,
                        Hierarchy = hierarchy,
                        ParentId = NavigationParameters.Id,
                        ParentHierarchyName = NavigationParameters.HierarchyName,
                        ParentLocalId = NavigationParameters.LocalId
                    });
            });

            // Unlike selection, the loader is hidden right after navigation returns, with no
            // delay.
            IsLoaderVisible = false;
        }

        /// <summary>
        /// When the project has no hierarchies loaded, they are fetched and stored on the project,
        /// so the level lookup in OnAddHierarchyValueCommand reads the loaded list. Returns false
        /// if the project still has no hierarchies after the fetch.
        /// </summary>
        private async Task<bool> AnyHierarchies()
        {
            if (NavigationParameters.ProjectDetails.Project.Hierarchies == null || !NavigationParameters.ProjectDetails.Project.Hierarchies.Any())
            {
                NavigationParameters.ProjectDetails.Project.Hierarchies = await hierarchyService.GetHierarchiesByProjectId(
                    NavigationParameters.ProjectDetails.ProjectId).ConfigureAwait(false);
            }

            return NavigationParameters.ProjectDetails.Project.Hierarchies.Any();
        }
    }
}
