/*
 * Shows two lists of projects, the assigned ones and the ones already downloaded to the device,
 * and turns user commands into calls on the projects service before reloading what it shows.
 * Commands for download, sync, remove, detail and selection start the work. Results come back
 * through the service's SyncFinished and SyncRestarted events and through the error and info
 * hooks, which find the affected ProjectViewModel by ProjectId and then reset, reload or remove
 * it. Handlers are attached in ViewAppearing and detached in ViewDisappearing, so updates reach
 * the page only while it is on screen. Both lists are always replaced by new collections rather
 * than edited in place, and two error-display models record whether each list is empty or offline.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using BusinessLogic.Interfaces;
using CrossCutting.Enums;

using Elteza.Metrics.Common;

using CrossCutting.Events;
using CrossCutting.Interfaces;

using Models;

using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

using ViewModels.NavigationParameters;
using ViewModels.SubViewModels;
using Models.Messages;
using Models.Service;
using Models.Synchronization.Commands;
using ErrorEventArgs = CrossCutting.Events.ErrorEventArgs;
using InfoEventArgs = CrossCutting.Events.InfoEventArgs;

namespace ViewModels
{
    public class ProjectsPageViewModel: CommonViewModel
    {
        /// <summary>
        /// Stores the services and builds every command once, so bindings keep the same command
        /// instances for the life of the page, then turns on the QR, search and settings buttons.
        /// </summary>
        public ProjectsPageViewModel(ISettingsStorageService settingsStorageService
                                   , ISurveyService surveyService
                                   , IProjectsService projectsService
                                   , IApplyChangesValidator applyChangesValidator
                                   , IMvxMessenger messenger
                                   , ICommonServiceAgregator commonServiceAgregator
                                   , IMetrics metrics)
            : base(commonServiceAgregator)
        {
            this.settingsStorageService = settingsStorageService;
            this.surveyService = surveyService;
            this.projectsService = projectsService;
            this.messenger = messenger;
            this.applyChangesValidator = applyChangesValidator;
            this.metrics = metrics;

            ChangeTabCommand = new MvxCommand<ProjectsTypeTab>(ChangeTabCommandExecute);
            // The third argument of MvxAsyncCommand allows concurrent executions, so repeated taps
            // are not blocked by the command itself; projectDownloadSemaphoreSlim inside
            // DownloadProjectCommandExecute is what runs the download bodies one at a time.
            DownloadProjectCommand = new MvxAsyncCommand<AssignedProjectViewModel>(DownloadProjectCommandExecute, null, true);
            RefreshAssignedProjectsCommand = new MvxAsyncCommand(RefreshAssignedProjectsCommandExecute);
            DetailCommand = new MvxAsyncCommand<ProjectInfo>(DetailCommandExecute);
            SyncCommand = new MvxAsyncCommand<ProjectInfo>(SynchronizeProjectCommandExecute);
            SyncAllCommand = new MvxAsyncCommand(SynchronizeAllProjectsCommandExecute);
            ProjectSelectedCommand = new MvxAsyncCommand<ProjectViewModel>(OnProjectSelectedCommand);
            RemoveCommand = new MvxAsyncCommand<ProjectInfo>(RemoveCommandExecute);
            StartDownloadAnimationCommand = new MvxCommand<AssignedProjectViewModel>(StartDownloadAnimationCommandExecute);

            IsQrButtonVisible = true;
            IsSearchButtonVisible = true;
            IsSettingsButtonVisible = true;
        }

        public IMvxCommand<ProjectsTypeTab> ChangeTabCommand { get; }
        public MvxAsyncCommand<AssignedProjectViewModel> DownloadProjectCommand { get; }
        public IMvxAsyncCommand RefreshAssignedProjectsCommand { get; }
        /// <summary>
        /// Assigning the instance already held returns early without notifying, so code that wants
        /// the view to refresh builds a new collection and assigns it.
        /// </summary>
        public MvxObservableCollection<AssignedProjectViewModel> AssignedProjects
        {
            get => assignedProjects;
            set
            {
                if (Equals(AssignedProjects, value))
                {
                    return;
                }
                assignedProjects = value;
                RaisePropertyChanged(() => AssignedProjects);
            }
        }
        /// <summary>
        /// Same rule as AssignedProjects: only a different instance raises the change, and
        /// LoadDownloadedList always supplies a new one.
        /// </summary>
        public MvxObservableCollection<ProjectViewModel> DownloadedProjects
        {
            get => downloadedProjects;
            set
            {
                if (Equals(DownloadedProjects, value))
                {
                    return;
                }
                downloadedProjects = value;
                RaisePropertyChanged(() => DownloadedProjects);
            }
        }

        public IMvxCommand<ProjectInfo> SyncCommand { get; }
        public IMvxCommand SyncAllCommand { get; }
        public IMvxAsyncCommand<ProjectInfo> DetailCommand { get; }
        public IMvxCommand<ProjectInfo> RemoveCommand { get; }
        public IMvxAsyncCommand<ProjectViewModel> ProjectSelectedCommand { get; }
        public IMvxCommand<AssignedProjectViewModel> StartDownloadAnimationCommand { get; } 
        /// <summary>
        /// Computed, not stored, which is why the CurrentTab and DownloadedErrorDisplayData setters
        /// raise it by hand. For example, the Downloaded tab with its error hidden gives true,
        /// while the Assigned tab gives false whatever the error state.
        /// </summary>
        protected override bool IsFloatingButtonVisible => CurrentTab == ProjectsTypeTab.Downloaded && !DownloadedErrorDisplayData.IsVisible;
        /// <summary>
        /// Setting the tab that is already current returns before any notification. Switching to
        /// Assigned publishes an ItemSelectedMessage with this page as sender and starts a
        /// fire-and-forget reload of the assigned list. Switching to Downloaded loads nothing,
        /// because that list is reloaded on appearance and after each download.
        /// </summary>
        public ProjectsTypeTab CurrentTab
        {
            get => currentTab;
            set
            {
                if (currentTab == value)
                {
                    return;
                }

                currentTab = value;
                RaisePropertyChanged(() => IsFloatingButtonVisible);
                RaisePropertyChanged(() => CurrentTab);

                if (value == ProjectsTypeTab.Assigned)
                {
                    messenger.Publish(new ItemSelectedMessage(this));
                    // LoadAssignedListWithLoader is async void, so the setter returns before the
                    // list has loaded.
                    LoadAssignedListWithLoader();
                }
            }
        }
        public bool IsRefreshingAssignedProjectsNow
        {
            get => isRefreshingAssignedProjectsNow;
            set
            {
                if (isRefreshingAssignedProjectsNow == value)
                {
                    return;
                }
                isRefreshingAssignedProjectsNow = value;
                RaisePropertyChanged(() => IsRefreshingAssignedProjectsNow);
            }
        }
        /// <summary>
        /// Replacing the model re-raises IsFloatingButtonVisible. Calls to InitializeErrorData or
        /// ResetErrorData on the existing model do not pass through this setter.
        /// </summary>
        public ErrorDisplayDataViewModel DownloadedErrorDisplayData
        {
            get => downloadedErrorDisplayData;
            set
            {
                if (Equals(downloadedErrorDisplayData, value))
                {
                    return;
                }
                downloadedErrorDisplayData = value;
                RaisePropertyChanged(() => IsFloatingButtonVisible);
                RaisePropertyChanged(() => DownloadedErrorDisplayData);
            }
        }

        public ErrorDisplayDataViewModel AssignedErrorDisplayData
        {
            get => assignedErrorDisplayData;
            set
            {
                if (Equals(assignedErrorDisplayData, value))
                {
                    return;
                }
                assignedErrorDisplayData = value;
                RaisePropertyChanged(() => AssignedErrorDisplayData);
            }
        }

        /// <summary>
        /// Set to true as soon as a sync command starts. It is recomputed from the rows' IsSyncing
        /// flags in SyncFinished and LoadDownloadedList, and forced to false in ViewDisappearing.
        /// </summary>
        public bool IsAnySynced
        {
            get => isAnySynced;
            set
            {
                if (isAnySynced == value) return;
                isAnySynced = value;
                RaisePropertyChanged(() => IsAnySynced);
            }
        }

        /// <summary>
        /// Only assigns the Downloaded tab here. The assigned list is loaded only when the tab
        /// later changes to Assigned.
        /// </summary>
        public override async Task Initialize()
        {
            await base.Initialize();
            Title = TextSource.GetText("ProjectsPageTitle");
            CurrentTab = ProjectsTypeTab.Downloaded;
        }

        /// <summary>
        /// Subscribes on every appearance and pairs with the unsubscribes in ViewDisappearing.
        /// Without that pairing, each return to the page would add another copy of every handler.
        /// Raising IsUpdated on each row makes the view re-read that flag for every downloaded
        /// project.
        /// </summary>
        public override void ViewAppearing()
        {
            base.ViewAppearing();
            projectsService.SyncFinished += SyncStatusChanged;
            projectsService.SyncRestarted += OnSyncRestarted;
            connection.ConnectionChanged += ConnectionChanged;
            foreach (ProjectViewModel project in DownloadedProjects)
            {
                project.RaisePropertyChanged(() => project.IsUpdated);
            }
        }

        /// <summary>
        /// async void override, so the try/catch keeps exceptions from escaping to the caller's
        /// context. After the one-second delay and the survey check, the downloaded list is loaded,
        /// and because of ConfigureAwait(false) the rest may continue off the calling thread.
        /// </summary>
        public override async void ViewAppeared()
        {
            base.ViewAppeared();

            try
            {
                await Task.Delay(1000).ConfigureAwait(false);

                // checks once whether a survey is available (SurveyAvailable opens it)
                await surveyService.ShowSurveyIfAny().ConfigureAwait(false);
                await LoadDownloadedList().ConfigureAwait(false);
            }
            catch(Exception e)
            {
                Log.ErrorException("Failed to start sync on ProjectWizardsPageViewModel view appeared!", e);

            }
        }

        /// <summary>
        /// Mirrors ViewAppearing. It publishes the same ItemSelectedMessage used when switching to
        /// Assigned, removes all three handlers and clears IsAnySynced.
        /// </summary>
        public override void ViewDisappearing()
        {
            base.ViewDisappearing();
            messenger.Publish(new ItemSelectedMessage(this));
            projectsService.SyncFinished -= SyncStatusChanged;
            projectsService.SyncRestarted -= OnSyncRestarted;
            connection.ConnectionChanged -= ConnectionChanged;
            IsAnySynced = false;
        }

        /// <summary>
        /// Example: going online while on the Assigned tab, with an empty list that currently shows
        /// NoInternetConnection, reloads the list. Going offline with an empty assigned list, on
        /// either tab, shows NoInternetConnection. Going offline while assigned items exist changes
        /// nothing, so the loaded items stay visible.
        /// </summary>
        private void ConnectionChanged(object sender, EventArgs e)
        {
            if (connection.IsOnline && currentTab== ProjectsTypeTab.Assigned &&
                !AssignedProjects.Any() && AssignedErrorDisplayData.ErrorType == ErrorDisplayDataType.NoInternetConnection)
            {
                LoadAssignedListWithLoader();
            }
            else if (!connection.IsOnline && !AssignedProjects.Any())
            {
                AssignedErrorDisplayData.InitializeErrorData(ErrorDisplayDataType.NoInternetConnection);
                Log.Info($"{nameof(ProjectsPageViewModel)} Set No Internet Connection error, Visibility: {AssignedErrorDisplayData.IsVisible}");
            }
        }

        async Task StartSync()
        {
            await projectsService.StartSync().ConfigureAwait(false);
        }


        /// <summary>
        /// The base handler runs first. A DownloadingFailed error reloads the lists through
        /// DownloadingFailed. A BadConnections error shows NoInternetConnection only when all three
        /// conditions hold: offline, on the Assigned tab, and with no assigned items.
        /// </summary>
        protected override void OnError(object sender, ErrorEventArgs errorEventArgs)
        {
            base.OnError(sender, errorEventArgs);

            if (errorEventArgs.Error == ErrorState.DownloadingFailed)
            {
                DownloadingFailed(errorEventArgs as ProjectsErrorEventArgs);
            }

            else if (errorEventArgs.Error == ErrorState.BadConnections && !connection.IsOnline 
                                    && currentTab == ProjectsTypeTab.Assigned 
                                    && !AssignedProjects.Any())
            {
                AssignedErrorDisplayData.InitializeErrorData(ErrorDisplayDataType.NoInternetConnection);
            }
        }

        /// <summary>
        /// When images for a project finish downloading, the matching downloaded row stops its
        /// image-loading indicator; a project id that is not in the list is ignored. The base
        /// handler runs afterwards. Any exception is logged and not rethrown.
        /// </summary>
        protected override void OnInfo(object sender, InfoEventArgs infoEventArgs)
        {
            try
            {
                if (infoEventArgs is ProjectsNameInfoEventArgs projectsNameInfo && projectsNameInfo.Info == InfoState.ImagesDownloadSuccess)
                {
                    var projectViewModel = DownloadedProjects.FirstOrDefault(x => x.ProjectId == projectsNameInfo.ProjectId);
                    if (projectViewModel != null)
                    {
                        projectViewModel.IsImagesDownloading = false;
                    }
                }
                base.OnInfo(sender, infoEventArgs);
            }
            catch (Exception e)
            {
                Log.ErrorException("ProjectsPageViewModel Failed to process Info even", e);
            }
        }

        /// <summary>
        /// Looks the project up by id. If it is not in the downloaded list, RemoveDownloadedProject
        /// receives null and does nothing.
        /// </summary>
        private void DownloadingFailed(ProjectsErrorEventArgs args)
        {
            ProjectViewModel projectViewModel = DownloadedProjects.FirstOrDefault(x => x.ProjectId == args.ProjectId);
            RemoveDownloadedProject(projectViewModel);
        }

        /// <summary>
        /// Dispatches on the sync type, and any type other than the three listed is ignored. The
        /// lookup may yield null, and each target handles null by doing nothing.
        /// </summary>
        private void SyncStatusChanged(object sender, SyncEventArgs syncEventArgs)
        {
            ProjectViewModel projectViewModel = DownloadedProjects.FirstOrDefault(x => x.ProjectId == syncEventArgs.ProjectId);
            switch (syncEventArgs.SyncType)
            {
                case SyncType.DownLoadZeroDelta:
                    DownloadingFinished(projectViewModel);
                    break;
                case SyncType.Delete:
                    DeletingFinished(projectViewModel);
                    break;
                case SyncType.Synchronize:
                    SyncFinished(projectViewModel);
                    break;
            }
        }

        /// <summary>
        /// A restarted sync rebuilds the whole downloaded list from the service instead of patching
        /// single rows.
        /// </summary>
        private async void OnSyncRestarted(object sender, EventArgs e)
        {
            messenger.Publish(new ItemSelectedMessage(this));
            await LoadDownloadedList().ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches fresh project info before clearing IsSyncing and resetting the row, then
        /// recomputes IsAnySynced. Example: with two rows syncing, the first completion leaves
        /// IsAnySynced true and the second makes it false.
        /// </summary>
        private async void SyncFinished(ProjectViewModel downLoadedProjectViewModel)
        {
            if (downLoadedProjectViewModel != null)
            {
                var projectDetails = await projectsService.GetProjectInfo(downLoadedProjectViewModel.ProjectId).ConfigureAwait(false);
                downLoadedProjectViewModel.IsSyncing = false;
                downLoadedProjectViewModel.Reset(projectDetails);
                IsAnySynced = DownloadedProjects.Any(x => x.IsSyncing);
            }
        }

        private void DeletingFinished(ProjectViewModel downLoadedProjectViewModel)
        {
            RemoveDownloadedProject(downLoadedProjectViewModel);
        }

        /// <summary>
        /// Resets the row with fresh info once its download completes. Unlike SyncFinished, it does
        /// not touch IsSyncing or IsAnySynced.
        /// </summary>
        private async void DownloadingFinished(ProjectViewModel downLoadedProjectViewModel)
        {
            if (downLoadedProjectViewModel != null)
            {
                var projectDetails = await  projectsService.GetProjectInfo(downLoadedProjectViewModel.ProjectId).ConfigureAwait(false);
                downLoadedProjectViewModel.Reset(projectDetails);
            }
        }

        /// <summary>
        /// Does not remove the single row. It reloads the whole downloaded list from the service
        /// and, when the Assigned tab is showing, reloads that list as well.
        /// </summary>
        private async void RemoveDownloadedProject(ProjectViewModel downLoadedProjectViewModel)
        {
            if (downLoadedProjectViewModel != null)
            {
                await LoadDownloadedList().ConfigureAwait(false);
                if (CurrentTab == ProjectsTypeTab.Assigned)
                {
                    LoadAssignedListWithLoader();
                }
            }
        }

        /// <summary>
        /// Example: assigned [A], and A is taken for download, leaving an empty list, so
        /// NoAssignedProjects is shown. Any remaining item clears the error instead.
        /// </summary>
        private void OnAssignedProjectsCollectionChanged()
        {
            if (AssignedProjects.Any())
            {
                AssignedErrorDisplayData.ResetErrorData();
            }
            else
            {
                AssignedErrorDisplayData.InitializeErrorData(ErrorDisplayDataType.NoAssignedProjects);
            }
        }

        /// <summary>
        /// With items present, only a NoDownloadedProjects error is cleared, so a different error
        /// kind set elsewhere stays visible. An empty list shows NoDownloadedProjects.
        /// </summary>
        private void OnDownloadedProjectsCollectionChanged()
        {
            if (DownloadedProjects.Any())
            {
                if (DownloadedErrorDisplayData?.ErrorType == ErrorDisplayDataType.NoDownloadedProjects)
                {
                    DownloadedErrorDisplayData.ResetErrorData();
                }
            }
            else
            {
                DownloadedErrorDisplayData.InitializeErrorData(ErrorDisplayDataType.NoDownloadedProjects);
            }
        }

        private void ChangeTabCommandExecute(ProjectsTypeTab tab)
        {
            CurrentTab = tab;
        }

        /// <summary>
        /// Only flags the row as downloading so the view can animate it; DownloadProjectCommand
        /// starts the actual load. Offline, it records the attempt and shows the connection message
        /// without awaiting it, because this command is synchronous.
        /// </summary>
        private void StartDownloadAnimationCommandExecute(AssignedProjectViewModel projectViewModel)
        {
            if (connection.IsOnline)
            {
                metrics.TrackEvent("Click on Load Project Details");
                projectViewModel.IsDownloading = true;
            }
            else
            {
                metrics.TrackEvent("Offline Attempt",
                                   new Dictionary<string, string>
                                   {
                                       { "Offline Activity", "Click on Load Project Details" }
                                   });
                ShowForceErrorConnectionMessage();
            }
        }

        /// <summary>
        /// The semaphore allows one download body at a time. A second tap waits until the first has
        /// finished StartLoadAsync and the downloaded reload. The finally releases it even when the
        /// service throws.
        /// </summary>
        private async Task DownloadProjectCommandExecute(AssignedProjectViewModel projectViewModel)
        {
            await projectDownloadSemaphoreSlim.WaitAsync();
            try
            {
                // The row is removed from a copy and a new collection is assigned, so the setter
                // notifies. Example: [A, B, C] with B chosen becomes [A, C]. If B is already gone,
                // Remove returns false and the list is rebuilt unchanged.
                List<AssignedProjectViewModel> tempCollection = AssignedProjects.ToList();
                tempCollection.Remove(projectViewModel);
                AssignedProjects = new MvxObservableCollection<AssignedProjectViewModel>(tempCollection);
                OnAssignedProjectsCollectionChanged();
                await projectsService.StartLoadAsync(projectViewModel.ProjectDetails).ConfigureAwait(false);
                await LoadDownloadedList().ConfigureAwait(false);
            }
            finally
            {
                projectDownloadSemaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Online, it marks the row and IsAnySynced as syncing before calling the service, so
        /// progress shows at once. Completion comes later through SyncStatusChanged and
        /// SyncFinished. A project not found in the list is still sent for sync, just without a row
        /// flag.
        /// </summary>
        private async Task SynchronizeProjectCommandExecute(ProjectInfo projectDetailsEntity)
        {
            if (connection.IsOnline)
            {
                metrics.TrackEvent("Click on Sync One Project");
                var downLoadedProjectViewModel = DownloadedProjects.FirstOrDefault(x => x.ProjectId == projectDetailsEntity.ProjectId);
                if (downLoadedProjectViewModel != null)
                {
                    downLoadedProjectViewModel.IsSyncing = true;
                    IsAnySynced = true;
                }
                await projectsService.SynchronizeProjectAsync(projectDetailsEntity.ProjectId).ConfigureAwait(false);
            }
            else
            {
                metrics.TrackEvent("Offline Attempt",
                                   new Dictionary<string, string>
                                   {
                                       { "Offline Activity", "Click on Sync One Project" }
                                   });
                await ShowForceErrorConnectionMessage().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Projects are synced one after another, and each call is awaited before the next row is
        /// flagged. Example: of three downloaded rows, one IsDeleting, two are synced. With no
        /// eligible rows, IsAnySynced is left unchanged.
        /// </summary>
        private async Task SynchronizeAllProjectsCommandExecute()
        {
            if (connection.IsOnline)
            {
                metrics.TrackEvent("Click on Sync All Projects");

                // Where is lazy, so the filter runs once for Any and again for the foreach.
                var projects = DownloadedProjects.Where(x => !x.IsDownloading && !x.IsDeleting);
                if (projects.Any())
                {
                    IsAnySynced = true;

                    foreach (var project in projects)
                    {
                        project.IsSyncing = true;
                        await projectsService.SynchronizeProjectAsync(project.ProjectId).ConfigureAwait(false);
                    }
                }
            }
            else
            {
                metrics.TrackEvent("Offline Attempt",
                                   new Dictionary<string, string>
                                   {
                                       { "Offline Activity", "Click on Sync All Projects" }
                                   });
                await ShowForceErrorConnectionMessage().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// async void, so callers continue at once; the loader is hidden again when
        /// LoadAssignedList ends, whether or not it throws.
        /// </summary>
        private async void LoadAssignedListWithLoader()
        {
            metrics.TrackEvent("Click on Load Assigned Projects");
            IsLoaderVisible = true;
            try
            {
                await LoadAssignedList().ConfigureAwait(false);
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, because an async void method has no
                // caller task to carry it.
                Log.ErrorException("ProjectsPageViewModel Failed to load assigned projects", e);
            }
            finally
            {
                // finally hides the loader on success and on failure alike.
                IsLoaderVisible = false;
            }
        }

        /// <summary>
        /// Pull-to-refresh path. Task.Run with a lambda that returns a Task unwraps it, so the
        /// await lasts until LoadAssignedList completes. The refresh flag is then cleared on the
        /// main thread.
        /// </summary>
        private async Task RefreshAssignedProjectsCommandExecute()
        {
            metrics.TrackEvent("Refreshed Assigned Projects");
            IsRefreshingAssignedProjectsNow = true;

            await Task.Run(() =>
            {
                return LoadAssignedList();
            }).ConfigureAwait(false);

            await InvokeOnMainThreadAsync(() => { IsRefreshingAssignedProjectsNow = false; });
        }

        /// <summary>
        /// Order matters. The error is reset first. If an app update is required,
        /// NoAssignedProjects is shown and the method returns without touching the list. Otherwise,
        /// offline gives an empty list with NoInternetConnection, and online fetches and replaces
        /// the list.
        /// </summary>
        private async Task LoadAssignedList()
        {
            AssignedErrorDisplayData.ResetErrorData();
            // Uses the default argument, so this is the one list load that lets the update service
            // notify the user.
            var isNeedToUpdate = await IsNeededToUpdate().ConfigureAwait(false);

            if (isNeedToUpdate)
            {
                AssignedErrorDisplayData.InitializeErrorData(ErrorDisplayDataType.NoAssignedProjects);
                return;
            }

            if (connection.IsOnline)
            {
                Stopwatch watch = new Stopwatch();
                watch.Start();
                IEnumerable<ProjectDetailsEntity> projectDetails = await projectsService.GetAssignedProjectsAsync().ConfigureAwait(false);
                watch.Stop();
                // Records the elapsed fetch time and the item count. The count is reported as "0"
                // when the service returns null.
                metrics.TrackEvent("Finished Loading Assigned Project",
                                   new Dictionary<string, string> {
                                       { "Time Elapsed in milliseconds", watch.ElapsedMilliseconds.ToString() },
                                       { "Total Items", projectDetails == null ? "0": projectDetails.Count().ToString() } });

                if (projectDetails != null &&projectDetails.Any())
                {
                    // Example: (Beta, X), (Alpha, Z), (Alpha, Y) are sorted to (Alpha, Y), (Alpha,
                    // Z), (Beta, X), by project name and then building name.
                    AssignedProjects = new MvxObservableCollection<AssignedProjectViewModel>(projectDetails.Select(x => new AssignedProjectViewModel(x))
                                                                                                           .OrderBy(p => p.ProjectName)
                                                                                                           .ThenBy(x => x.BuildingName));
                    // The setter has already notified for the new instance, so this raises the
                    // same change a second time.
                    await RaisePropertyChanged(() => AssignedProjects).ConfigureAwait(false);
                }
                else
                {
                    AssignedProjects = new MvxObservableCollection<AssignedProjectViewModel>();
                    AssignedErrorDisplayData.InitializeErrorData(ErrorDisplayDataType.NoAssignedProjects);
                }
            }
            else
            {
                AssignedProjects = new MvxObservableCollection<AssignedProjectViewModel>();
                AssignedErrorDisplayData.InitializeErrorData(ErrorDisplayDataType.NoInternetConnection);
                metrics.TrackEvent("Offline Attempt",
                                   new Dictionary<string, string>
                                   {
                                       { "Offline Activity", "Load Assigned Projects" }
                                   });
            }
        }

        /// <summary>
        /// Passing false checks the update state without notifying the user, and every row is
        /// stamped with the result as IsNeedToUpdate. IsAnySynced is taken from the service
        /// entities before the rows are built. The local downloadedProjects hides the field of the
        /// same name, which is set only through the property.
        /// </summary>
        private async Task LoadDownloadedList()
        {
            bool isNeedToUpdate = await IsNeededToUpdate(false).ConfigureAwait(false);
            var downloadedProjects = await projectsService.GetDownloadedProjectsAsync().ConfigureAwait(false);

            IsAnySynced = downloadedProjects.Any(x => x.IsSyncing);

            // Rows are sorted by project name, then building name, like the assigned list.
            DownloadedProjects = new MvxObservableCollection<ProjectViewModel>(downloadedProjects
                                        .Select(x => ConvertProjectDetailsEntityToProjectViewModel(x, isNeedToUpdate))
                                        .OrderBy(p => p.ProjectName)
                                        .ThenBy(x => x.BuildingName));
            // Must follow the assignment, since it inspects the new collection to decide the error
            // state.
            OnDownloadedProjectsCollectionChanged();
        }

        private ProjectViewModel ConvertProjectDetailsEntityToProjectViewModel(ProjectInfo projectDetails, bool isNeedToUpdate = false)
        {
            return new ProjectViewModel(projectDetails) { IsNeedToUpdate = isNeedToUpdate };
        }

        /// <summary>
        /// Online, and with no update pending, the details are loaded from the service before
        /// navigating. Offline, or with an update pending, it navigates without that load.
        /// Navigation runs inside Task.Run, and the loader is hidden after it returns.
        /// </summary>
        private async Task DetailCommandExecute(ProjectInfo project)
        {
            IsLoaderVisible = true;
            if (connection.IsOnline && ! await IsNeededToUpdate(false).ConfigureAwait(false))
            {
                await projectsService.LoadProjectDetailsAsync(project.ProjectId).ConfigureAwait(false);
            }

            await Task.Run(async () => await NavigateTo<ProjectDetailsPageViewModel, long>(project.ProjectId).ConfigureAwait(false));

            IsLoaderVisible = false;
        }

        /// <summary>
        /// Taps on rows that are downloading, deleting or not yet downloaded are ignored. Otherwise
        /// the loader stays visible while the detail fetch and navigation run on a thread-pool
        /// task.
        /// </summary>
        private async Task OnProjectSelectedCommand(ProjectViewModel projectViewModel)
        {
            if (projectViewModel.IsDownloading || projectViewModel.IsDeleting || !projectViewModel.IsDownloaded)
            {
                return;
            }

            IsLoaderVisible = true;
            await Task.Run(async () =>
            {
                await OnProjectSelectedCommandInternal(projectViewModel);
            });

            IsLoaderVisible = false;
        }

        /// <summary>
        /// A project with any hierarchies opens the hierarchy list page, and one with none opens
        /// the items page. Both receive the full ProjectDetailsEntity.
        /// </summary>
        private async Task OnProjectSelectedCommandInternal(ProjectViewModel projectViewModel)
        {
            ProjectDetailsEntity projectDetailsEntity = await projectsService.GetProjectDetailsAsync(projectViewModel.ProjectId).ConfigureAwait(false);

            if (projectDetailsEntity.Project.Hierarchies.Any())
            {
                HierarchyValueViewModelNavigationParameter navigationParameter = new HierarchyValueViewModelNavigationParameter
                {
                    ProjectDetails = projectDetailsEntity
                };

                await NavigateTo<HierarchyValueListPageViewModel, HierarchyValueViewModelNavigationParameter>(navigationParameter).ConfigureAwait(false);
            }
            else
            {
                ItemsViewModelNavigationParameter navigationParameter = new ItemsViewModelNavigationParameter()
                {
                    ProjectDetails = projectDetailsEntity
                };

                await NavigateTo<ItemsPageViewModel, ItemsViewModelNavigationParameter>(navigationParameter).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Nothing happens while the validator reports a sync in progress, or when the project is
        /// not in the downloaded list. IsUpdated chooses the stronger warning about unsynced data.
        /// </summary>
        private async Task RemoveCommandExecute(ProjectInfo projectDetails)
        {
            bool isProjectSynching = await applyChangesValidator.IsProjectSyncing(projectDetails.ProjectId).ConfigureAwait(false);

            if (!isProjectSynching)
            {
                var downloadedProject = DownloadedProjects.FirstOrDefault(x => x.ProjectId == projectDetails.ProjectId);

                if (downloadedProject != null)
                {
                    bool isDelete = false;
                    if (downloadedProject.IsUpdated)
                    {
                        isDelete = await ShowConfirmDeleteWithUnsyncDataMessage(projectDetails.ProjectName)
                                                                                    .ConfigureAwait(false);
                    }
                    else
                    {
                        isDelete = await ShowConfirmDeleteMessage(projectDetails.ProjectName)
                                                                        .ConfigureAwait(false);
                    }

                    if (isDelete)
                    {
                        Stopwatch watch = new Stopwatch();
                        watch.Start();
                        metrics.TrackEvent("Started Deleting Project");
                        // IsDeleting is set before the service call, so the row also drops out of
                        // sync-all and selection. The row is not removed here; the list changes
                        // when a Delete result arrives through SyncStatusChanged or on a later
                        // reload.
                        downloadedProject.IsDeleting = true;
                        await projectsService.DeleteProjectAsync(projectDetails.ProjectId).ConfigureAwait(false);
                        watch.Stop();
                        metrics.TrackEvent("Finished Deleting Project",
                                           new Dictionary<string, string>
                                           {
                                       { "Time Elapsed in milliseconds", watch.ElapsedMilliseconds.ToString() }
                                           });
                    }
                }
            }
        }

        /// <summary>
        /// The project name fills the placeholder of the localized text and no title is passed. The
        /// returned task yields true when the user presses the remove button.
        /// </summary>
        private Task<bool> ShowConfirmDeleteMessage(string projectName)
        {
            string message = string.Format(TextSource.GetText("ConfirmDeleteProjectText"), projectName);
            string okButton = TextSource.GetText("RemoveButtonText");
            string cancelButton = TextSource.GetText("ButtonCancelText");

            return userMessages.ShowConfirmMessageAsync(message, null, okButton, cancelButton);
        }

        /// <summary>
        /// Same as ShowConfirmDeleteMessage except for the text key used for projects with unsynced
        /// changes.
        /// </summary>
        private Task<bool> ShowConfirmDeleteWithUnsyncDataMessage(string projectName)
        {
            string message = string.Format(TextSource.GetText("ConfirmDeleteProjectWithUnsyncDataText"), projectName);
            string okButton = TextSource.GetText("RemoveButtonText");
            string cancelButton = TextSource.GetText("ButtonCancelText");

            return userMessages.ShowConfirmMessageAsync(message, null, okButton, cancelButton);
        }

        /// <summary>
        /// The default true lets the update service notify the user. LoadDownloadedList and
        /// DetailCommandExecute pass false to check silently.
        /// </summary>
        private Task<bool> IsNeededToUpdate(bool isNeedNotifyUser = true)
        {
            return appUpdateService.IsNeededToUpdate(isNeedNotifyUser); 
        }

        private readonly ISettingsStorageService settingsStorageService;
        private readonly ISurveyService surveyService;
        private readonly IProjectsService projectsService;
        private readonly IMvxMessenger messenger;
        private readonly IApplyChangesValidator applyChangesValidator;
        private readonly IMetrics metrics;
        /// <summary>
        /// An initial and maximum count of one make this a single-entry async lock for
        /// DownloadProjectCommandExecute.
        /// </summary>
        private readonly SemaphoreSlim projectDownloadSemaphoreSlim = new SemaphoreSlim(1, 1);

        private ProjectsTypeTab currentTab;
        /// <summary>
        /// Both collections start empty rather than null, so Any() in ConnectionChanged and OnError
        /// is safe before the first load.
        /// </summary>
        private MvxObservableCollection<AssignedProjectViewModel> assignedProjects = new MvxObservableCollection<AssignedProjectViewModel>();
        private MvxObservableCollection<ProjectViewModel> downloadedProjects = new MvxObservableCollection<ProjectViewModel>();
        private bool isRefreshingAssignedProjectsNow;
        /// <summary>
        /// The error models start as default instances, so InitializeErrorData and ResetErrorData
        /// can be called before anything assigns them.
        /// </summary>
        private ErrorDisplayDataViewModel downloadedErrorDisplayData = new ErrorDisplayDataViewModel();
        private ErrorDisplayDataViewModel assignedErrorDisplayData = new ErrorDisplayDataViewModel();
        private bool isAnySynced;
    }
}
