/*
 * Base view model for the app's pages. It takes its services from one aggregator, exposes shared
 * header state (title, loader, and QR/search/settings button visibility) as bindable properties,
 * and wires three commands to page navigation. While its view is showing, it listens to the
 * notification queue's error and info events and turns each into an alert, a confirm dialog, a
 * snackbar or a navigation, picking localized text by keys built from enum names. Every
 * navigation, Close and ViewDisappearing detaches those handlers, and ViewAppearing attaches them
 * again, so they are attached only between ViewAppearing and the next of those calls. Connection
 * dialogs change connection.IsOfflineMode only when the user confirms.
 */
using System;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using CrossCutting.Enums;
using CrossCutting.Events;
using CrossCutting.Interfaces;
using static CrossCutting.Services.DevicePermissions;
using MvvmCross.Commands;
using MvvmCross.Localization;
using MvvmCross.Logging;
using MvvmCross.ViewModels;
using ViewModels.Interfaces;

namespace ViewModels
{
    public class CommonViewModel : MvxNavigationViewModel, INavigator
    {
        protected readonly IUserMessages userMessages;
        protected readonly INotificationQueue notificationQueue;
        protected readonly IDevicePermissions devicePermissions;
        protected readonly IDeviceSettingsOpener deviceSettingsOpener;
        protected readonly IConnection connection;
        protected readonly SyncMachine.Interfaces.IAppUpdateService appUpdateService;
        protected readonly IBrowser browser;

        private IMvxAsyncCommand navigateToQrCodePageCommand;
        private IMvxCommand navigateToSearchPageCommand;
        private IMvxCommand navigateToSettingsPageCommand;
        private bool isQrButtonVisible;
        private bool isSearchButtonVisible;
        private bool isSettingsButtonVisible;
        private bool isLoaderVisible;
        private string title;

        /// <summary>
        /// Each read builds a new binder; every GetText call in this class goes through it with a
        /// plain key such as "OkText".
        /// </summary>
        public IMvxLanguageBinder TextSource => new MvxLanguageBinder(string.Empty, string.Empty);
        /// <summary>
        /// Shared by ShowForceErrorConnectionMessage and ShowBadConnectionMessage, and also
        /// readable from bindings.
        /// </summary>
        public string BadConnectionsMessage => TextSource.GetText("BadConnections");

        /// <summary>
        /// The MvvmCross base gets the log provider and navigation service from the same aggregator
        /// whose other services are copied into the fields below.
        /// </summary>
        public CommonViewModel(ICommonServiceAgregator commonServiceAgregator) : base(commonServiceAgregator.LogProvider, commonServiceAgregator.NavigationService)
        {
            userMessages = commonServiceAgregator.UserMessages;
            notificationQueue = commonServiceAgregator.NotificationQueue;
            devicePermissions = commonServiceAgregator.DevicePermissions;
            deviceSettingsOpener = commonServiceAgregator.DeviceSettingsOpener;
            connection = commonServiceAgregator.Connection;
            appUpdateService = commonServiceAgregator.AppUpdateService;
            browser = commonServiceAgregator.Browser;
            NavigateToQrCodePageCommand = new MvxAsyncCommand(NavigateToQrCodePageCommandExecute);
            // The search and settings commands are MvxAsyncCommand instances as well, stored
            // through the wider IMvxCommand property type.
            NavigateToSearchPageCommand = new MvxAsyncCommand(NavigateToSearchPageCommandExecute);
            NavigateToSettingsPageCommand = new MvxAsyncCommand(NavigateToSettingsPageCommandExecute);
        }

        public IMvxAsyncCommand NavigateToQrCodePageCommand
        {
            get => navigateToQrCodePageCommand;
            set
            {
                // The equality guard in each setter keeps PropertyChanged from firing when the
                // same value is written again, for example by a two-way binding.
                if (Equals(navigateToQrCodePageCommand, value))
                {
                    return;
                }
                navigateToQrCodePageCommand = value;
                RaisePropertyChanged(() => NavigateToQrCodePageCommand);
            }
        }

        public IMvxCommand NavigateToSearchPageCommand
        {
            get => navigateToSearchPageCommand;
            set
            {
                if (Equals(navigateToSearchPageCommand, value))
                {
                    return;
                }
                navigateToSearchPageCommand = value;
                RaisePropertyChanged(() => NavigateToSearchPageCommand);
            }
        }

        public IMvxCommand NavigateToSettingsPageCommand
        {
            get => navigateToSettingsPageCommand;
            set
            {
                if (Equals(navigateToSettingsPageCommand, value))
                {
                    return;
                }
                navigateToSettingsPageCommand = value;
                RaisePropertyChanged(() => NavigateToSettingsPageCommand);
            }
        }

        /// <summary>
        /// All four visibility flags start false; derived pages set the ones they need.
        /// </summary>
        public bool IsQrButtonVisible
        {
            get => isQrButtonVisible;
            set
            {
                if (isQrButtonVisible == value)
                {
                    return;
                }
                isQrButtonVisible = value;
                RaisePropertyChanged(() => IsQrButtonVisible);
            }
        }

        public bool IsSearchButtonVisible
        {
            get => isSearchButtonVisible;
            set
            {
                if (isSearchButtonVisible == value)
                {
                    return;
                }
                isSearchButtonVisible = value;
                RaisePropertyChanged(() => IsSearchButtonVisible);
            }
        }

        public bool IsSettingsButtonVisible
        {
            get => isSettingsButtonVisible;
            set
            {
                if (isSettingsButtonVisible == value)
                {
                    return;
                }
                isSettingsButtonVisible = value;
                RaisePropertyChanged(() => IsSettingsButtonVisible);
            }
        }

        public bool IsLoaderVisible
        {
            get => isLoaderVisible;
            set
            {
                if (isLoaderVisible == value)
                {
                    return;
                }
                isLoaderVisible = value;
                RaisePropertyChanged(() => IsLoaderVisible);
            }
        }

        public string Title
        {
            get => title;
            set
            {
                // Ordinal comparison treats two nulls as equal, so setting null twice raises no
                // notification.
                if (string.Equals(title, value, StringComparison.Ordinal))
                {
                    return;
                }
                title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        /// <summary>
        /// Passed to the snackbar call in OnInfo; false unless a derived page overrides it.
        /// </summary>
        protected virtual bool IsFloatingButtonVisible => false;

        /// <summary>
        /// A derived page returns false to keep ViewAppearing from attaching the queue handlers.
        /// </summary>
        protected virtual bool IsAssignedMessagesQueue => true;

        #region Overriden methods

        public override void ViewAppearing()
        {
            base.ViewAppearing();
            // Attaching before ShowMessageIfExists means that if showing a pending message raises
            // ErrorOccurredEvent or InfoOccurredEvent, this page's handlers receive it. The
            // pending message is still requested when IsAssignedMessagesQueue is false.
            if (IsAssignedMessagesQueue)
            {
                AssignMessagesQueueEvents();
            }
            notificationQueue.ShowMessageIfExists();
            Log.Info($"ViewAppearing {GetType().Name}");
        }

        public override void ViewDisappearing()
        {
            base.ViewDisappearing();
            // Detaches regardless of IsAssignedMessagesQueue; for a field-like event, removing a
            // handler that was never added leaves the event unchanged.
            UnassignMessagesQueueEvents();
            Log.Info($"ViewDisappearing {GetType().Name}");
        }

        #endregion

        #region INavigator methods

        /// <summary>
        /// Each INavigator overload detaches the queue handlers before navigating, so this page
        /// stops showing queue messages once another page takes over. ViewAppearing attaches them
        /// again if this page reappears.
        /// </summary>
        public Task<bool> NavigateTo<TViewModel>() where TViewModel : IMvxViewModel
        {
            UnassignMessagesQueueEvents();
            return NavigationService.Navigate<TViewModel>();
        }

        public Task<bool> NavigateTo<TViewModel, TParameter>(TParameter param) where TViewModel : IMvxViewModel<TParameter>
        {
            UnassignMessagesQueueEvents();
            return NavigationService.Navigate<TViewModel, TParameter>(param);
        }

        public Task<TResult> NavigateTo<TViewModel, TParameter, TResult>(TParameter param) where TViewModel : IMvxViewModel<TParameter, TResult>
        {
            UnassignMessagesQueueEvents();
            return NavigationService.Navigate<TViewModel, TParameter, TResult>(param);
        }

        /// <summary>
        /// The handlers are detached before the close request; derived pages may override this.
        /// </summary>
        public virtual Task<bool> Close()
        {
            UnassignMessagesQueueEvents();
            return NavigationService.Close(this);
        }

        #endregion

        #region INotificationQueue methods

        protected virtual void OnError(object sender, ErrorEventArgs errorEventArgs)
        {
            // Cases that start an async dialog do not await it, so OnError returns before the user
            // answers, and exceptions from those tasks are not observed here.
            switch (errorEventArgs.Error)
            {
                // These two states produce no UI from this handler.
                case ErrorState.AuthenticationError:
                case ErrorState.RefreshTokenExists:
                    break;
                case ErrorState.MandatoryUpdate:
                    ShowConfirmMandatoryUpdate();
                    break;
                case ErrorState.UploadPhotoNotMandatoryFileError:
                    // The scan-error text goes in the message slot and the invalid-DMC text in the
                    // title slot; the unknown-article case below reuses the same title.
                    userMessages
                        .ShowAlertMessageAsync(
                            TextSource.GetText("DmcScanError"),
                            TextSource.GetText("DmcInvalidError"),
                            TextSource.GetText("OkText"))
                        .ConfigureAwait(false);
                    break;
                case ErrorState.DmcQrCodeHaveInvalidArticle:
                    userMessages
                        .ShowAlertMessageAsync(
                            TextSource.GetText("ProductWithArticleNotExist"),
                            TextSource.GetText("DmcInvalidError"),
                            TextSource.GetText("OkText"))
                        .ConfigureAwait(false);
                    break;
                case ErrorState.ErrorApplyChangesUntilSync:
                    // Uses the default ErrorApplyChangesUntilSync keys of
                    // ShowConfirmTurnOnOfflineMode.
                    ShowConfirmTurnOnOfflineMode().ConfigureAwait(false);
                    break;
                case ErrorState.ConnectionError:
                    // Shows nothing when the app is already offline.
                    ShowErrorConnectionMessage().ConfigureAwait(false);
                    break;
                case ErrorState.BadConnections:
                    ShowBadConnectionMessage().ConfigureAwait(false);
                    break;
                default:
                    // For any other state, the message and title come from key lookups on the enum
                    // name. For example, ErrorState.SyncFailed with plain ErrorEventArgs reads
                    // "SyncFailed" and "SyncFailedTitle". The local title hides the title field
                    // only inside this case.
                    var okText = TextSource.GetText("OkText");
                    var message = GetErrorMessage(errorEventArgs);
                    var title = GetErrorTitle(errorEventArgs);
                    userMessages.ShowAlertMessageAsync(message, title, okText);
                    break;
            }
        }

        /// <summary>
        /// async void because this is an event handler, so an exception thrown here goes unobserved
        /// by the raiser. An available survey sends the user to the survey screen. Any other notice looks
        /// up the text key named after the state and fills in the project or category placeholders
        /// when the event carries them.
        /// </summary>
        protected virtual async void OnInfo(object sender, InfoEventArgs infoEventArgs)
        {
            if (infoEventArgs.Info == InfoState.SurveyAvailable)
            {
                // The method group converts to a Func<Task<bool>>, so Task.Run starts the survey
                // navigation on the thread pool and the handler awaits it.
                await Task.Run(NavigateTo<SurveyPageViewModel>);
            }
            else
            {
                var message = TextSource.GetText(infoEventArgs.Info.ToString());
                if (infoEventArgs is ProjectsNameInfoEventArgs projectsNameInfoEventArgs)
                {
                    // The text for the state is used as a format string. For project info, {0}
                    // receives the project name; for sub-project info, {0} is the category name
                    // and {1} the project name.
                    message = string.Format(message, projectsNameInfoEventArgs.ProjectName);
                }
                else if (infoEventArgs is SubProjectInfoEventArgs subProjectInfoEventArgs)
                {
                    message = string.Format(message, subProjectInfoEventArgs.SubProjectInfo.CategoryName, subProjectInfoEventArgs.SubProjectInfo.ProjectName);
                }

                // The snackbar gets the page's IsFloatingButtonVisible value along with the
                // message.
                await Task.Run(async () => await userMessages.ShowSnackbarMessageAsync(message, IsFloatingButtonVisible));
            }
        }

        #endregion

        /// <summary>
        /// The null check lets every navigation and close path call this even when no queue was
        /// supplied.
        /// </summary>
        protected void UnassignMessagesQueueEvents()
        {
            if (notificationQueue != null)
            {
                notificationQueue.ErrorOccurredEvent -= OnError;
                notificationQueue.InfoOccurredEvent -= OnInfo;
            }
        }

        /// <summary>
        /// For field-like events, each call adds one more subscription of each handler. A
        /// ViewAppearing must therefore be followed by ViewDisappearing, a navigation or Close
        /// before the next one, or a single queue event reaches the handlers twice.
        /// </summary>
        protected void AssignMessagesQueueEvents()
        {
            notificationQueue.ErrorOccurredEvent += OnError;
            notificationQueue.InfoOccurredEvent += OnInfo;
        }

        /// <summary>
        /// Offers offline mode only while the app is online; in offline mode a connection error
        /// shows nothing.
        /// </summary>
        protected async Task ShowErrorConnectionMessage()
        {
            if (!connection.IsOfflineMode)
            {
                await ShowConfirmTurnOnOfflineMode("BadConnections", "BadConnectionsTitle", "ButtonCancelText").ConfigureAwait(false);
            }
        }

        /// <summary>
        /// There are three outcomes. Offline with internet offers going back online. Online without
        /// internet offers going offline. Any other combination, offline without internet or online
        /// with internet, shows a plain bad-connection alert.
        /// </summary>
        protected async Task ShowForceErrorConnectionMessage()
        {
            if (connection.IsOfflineMode && connection.HasInternet)
            {
                var message = TextSource.GetText("SynchronizationUnavailable");
                var title = TextSource.GetText("SynchronizationUnavailableTitle");
                var noActionText = TextSource.GetText("ButtonCancelText");
                var yesActionText = TextSource.GetText("GoOnlineText");

                if (await userMessages.ShowConfirmMessageAsync(message, title, yesActionText, noActionText).ConfigureAwait(false))
                {
                    // Only a confirmed dialog changes the mode, and the snackbar then reports the
                    // change.
                    connection.IsOfflineMode = false;
                    await userMessages.ShowSnackbarMessageAsync(TextSource.GetText("OfflineModeOffText"));
                }
            }
            else if (!connection.IsOfflineMode && !connection.HasInternet)
            {
                await ShowConfirmTurnOnOfflineMode("BadConnections", "BadConnectionsTitle", "ButtonCancelText");
            }
            else
            {
                await userMessages.ShowAlertMessageAsync(BadConnectionsMessage, TextSource.GetText("BadConnectionsTitle"));
            }
        }

        protected async Task ShowBadConnectionMessage()
        {
            var okText = TextSource.GetText("OkText");
            // Passes null as the title, with the shared bad-connection text as the message.
            await userMessages.ShowAlertMessageAsync(BadConnectionsMessage, null, okText).ConfigureAwait(false);
        }

        /// <summary>
        /// The defaults match the ErrorApplyChangesUntilSync state; the connection paths pass the
        /// BadConnections keys instead. The confirm button is always "GoOfflineText", and only a
        /// yes answer sets IsOfflineMode to true.
        /// </summary>
        protected async Task ShowConfirmTurnOnOfflineMode(string messageString = "ErrorApplyChangesUntilSync",
                                                          string titleString = "ErrorApplyChangesUntilSyncTitle",
                                                          string noActionText = "ButtonCancelText")
        {
            var message = TextSource.GetText(messageString);
            var title = TextSource.GetText(titleString);
            var noTitle = TextSource.GetText(noActionText);
            var yesActionText = TextSource.GetText("GoOfflineText");

            if (await userMessages.ShowConfirmMessageAsync(message, title, yesActionText, noTitle).ConfigureAwait(false))
            {
                connection.IsOfflineMode = true;
                await userMessages.ShowSnackbarMessageAsync(TextSource.GetText("OfflineModeOnText"));
            }
        }

        /// <summary>
        /// The first matching check wins: SyncFailed with sync-failure args, then SyncFailed with
        /// project sync-failure args, then any project error, whose text is formatted with the
        /// project name in {0}. Everything else, including SyncFailed with other args, uses the key
        /// named after the state.
        /// </summary>
        private string GetErrorMessage(ErrorEventArgs errorEventArgs)
        {
            if (errorEventArgs.Error == ErrorState.SyncFailed &&
                errorEventArgs is SyncFailedErrorEventArgs syncFailedErrorEventArgs)
            {
                return GetMessageForSyncFailedError(syncFailedErrorEventArgs);
            }

            if (errorEventArgs.Error == ErrorState.SyncFailed &&
                errorEventArgs is ProjectSyncFailedErrorEventArgs projectSyncFailedErrorEventArgs)
            {
                return GetMessageForSyncFailedError(projectSyncFailedErrorEventArgs);
            }

            if (errorEventArgs is ProjectsErrorEventArgs projectsErrorEventArgs)
            {
                return string.Format(TextSource.GetText(errorEventArgs.Error.ToString()), projectsErrorEventArgs.ProjectName);
            }

            return TextSource.GetText(errorEventArgs.Error.ToString());
        }

        /// <summary>
        /// Project sync failures are checked first, whatever Error holds. A sync failure for a
        /// non-unique DMC gets its own title. Otherwise the key is the state name plus "Title",
        /// because concatenating an enum with a string uses its name.
        /// </summary>
        private string GetErrorTitle(ErrorEventArgs errorEventArgs)
        {
            if (errorEventArgs is ProjectSyncFailedErrorEventArgs projectErrorEventArgs)
            {
                return GetTitleForSyncFailedError(projectErrorEventArgs);
            }

            if (errorEventArgs is SyncFailedErrorEventArgs syncErrorEventArgs
                && syncErrorEventArgs.SyncFailedError == SyncFailedErrorState.DmcCodeAlredyExist)
            {
                return TextSource.GetText("AnchorDmcIsNotUniqueTitle");
            }

            return TextSource.GetText(errorEventArgs.Error + "Title");
        }

        /// <summary>
        /// For the two conflict states, {0} is filled with the item name and {1} with its category
        /// name. PermissionError uses its own name as the key, and any unlisted state returns an
        /// empty string.
        /// </summary>
        private string GetMessageForSyncFailedError(SyncFailedErrorEventArgs syncFailedErrorEventArgs)
        {
            string message = string.Empty;

            switch (syncFailedErrorEventArgs.SyncFailedError)
            {
                case SyncFailedErrorState.QrCodeAlredyExisted:
                    message = string.Format(TextSource.GetText("QrCodeConflictErrorMessagePattern"),
                                            syncFailedErrorEventArgs.ErrorItemName,
                                            syncFailedErrorEventArgs.ErrorItemCategoryName);
                    break;
                case SyncFailedErrorState.PermissionError:
                    message = TextSource.GetText(syncFailedErrorEventArgs.SyncFailedError.ToString());
                    break;
                case SyncFailedErrorState.DmcCodeAlredyExist:
                    message = string.Format(TextSource.GetText("AnchorDmcIsNotUniquePattern"),
                                            syncFailedErrorEventArgs.ErrorItemName,
                                            syncFailedErrorEventArgs.ErrorItemCategoryName);
                    break;
            }

            return message;
        }

        /// <summary>
        /// Unlisted states give an empty message, which GetErrorMessage passes on unchanged to the
        /// alert.
        /// </summary>
        private string GetMessageForSyncFailedError(ProjectSyncFailedErrorEventArgs projectSyncFailedErrorEventArgs)
        {
            string message = string.Empty;

            switch (projectSyncFailedErrorEventArgs.SyncFailedError)
            {
                // ConflictError shares the license-limit text, formatted with the project name in
                // {0}.
                case SyncFailedErrorState.ConflictError:
                case SyncFailedErrorState.LicenseLimitUserExceeded:
                    message = string.Format(TextSource.GetText("LicenseLimitation"), projectSyncFailedErrorEventArgs.ProjectName);
                    break;
                case SyncFailedErrorState.ProjectHasNotLoadedPhotos:
                    message = string.Format(TextSource.GetText(projectSyncFailedErrorEventArgs.SyncFailedError.ToString()), projectSyncFailedErrorEventArgs.ProjectName);
                    break;
                case SyncFailedErrorState.ProjectHasOrphanedData:
                    // ProjectHasOrphanedData borrows the ProjectHasUnexpectedType text; the title
                    // switch below does the same.
                    message = string.Format(TextSource.GetText(SyncFailedErrorState.ProjectHasUnexpectedType.ToString()), projectSyncFailedErrorEventArgs.ProjectName);
                    break;
                case SyncFailedErrorState.ProjectHasUnexpectedType:
                case SyncFailedErrorState.ProjectHasUnexpectedVersion:
                case SyncFailedErrorState.ProjectHasUnknownOrphanedData:
                    // Here the project name is handed to GetText as an extra argument rather than
                    // through string.Format.
                    message = TextSource.GetText(projectSyncFailedErrorEventArgs.SyncFailedError.ToString(), projectSyncFailedErrorEventArgs.ProjectName);
                    break;
            }

            return message;
        }

        /// <summary>
        /// Mirrors the message switch but has no ProjectHasNotLoadedPhotos case, so that state and
        /// any unlisted one give an empty title.
        /// </summary>
        private string GetTitleForSyncFailedError(ProjectSyncFailedErrorEventArgs projectSyncFailedErrorEventArgs)
        {
            string title = string.Empty;

            switch (projectSyncFailedErrorEventArgs.SyncFailedError)
            {
                case SyncFailedErrorState.ConflictError:
                case SyncFailedErrorState.LicenseLimitUserExceeded:
                    title = TextSource.GetText("LicenseLimitationTitle");
                    break;
                case SyncFailedErrorState.ProjectHasOrphanedData:
                    title = TextSource.GetText(SyncFailedErrorState.ProjectHasUnexpectedType.ToString() + "Title");
                    break;
                case SyncFailedErrorState.ProjectHasUnexpectedType:
                case SyncFailedErrorState.ProjectHasUnexpectedVersion:
                case SyncFailedErrorState.ProjectHasUnknownOrphanedData:
                    title = TextSource.GetText(projectSyncFailedErrorEventArgs.SyncFailedError.ToString() + "Title");
                    break;
            }

            return title;
        }

        private async Task NavigateToQrCodePageCommandExecute()
        {
            // Navigates at once when camera access is already granted; otherwise it asks the
            // platform for it first.
            if (await devicePermissions.CheckPermissionStatusAsync(DevicePermission.Camera) == DevicePermissionStatus.Granted)
            {
                await NavigateToQrCodePageViewModel().ConfigureAwait(false);
            }
            else
            {
                var result = await devicePermissions.RequestPermissionsAsync(DevicePermission.Camera);

                // The ContainsKey check treats a result with no camera entry as denied instead of
                // letting the indexer throw.
                if (result.ContainsKey(DevicePermission.Camera) && result[DevicePermission.Camera] == DevicePermissionStatus.Granted)
                {
                    await NavigateToQrCodePageViewModel().ConfigureAwait(false);
                }
                else
                {
                    var yesActionText = TextSource.GetText("ButtonSettingsText");
                    var noActionText = TextSource.GetText("ButtonNotNowText");
                    var title = TextSource.GetText("MessageNeedPermissionTitle");
                    var msg = TextSource.GetText("MessageNeedCameraPermissionText");

                    // Neither answer navigates: "Settings" opens the app's system settings page,
                    // and "Not now" just ends the command.
                    if (await userMessages.ShowConfirmMessageAsync(msg, title, yesActionText, noActionText))
                    {
                        deviceSettingsOpener.OpenApplicationSettings();
                    }
                }
            }
        }

        /// <summary>
        /// Goes through NavigateTo, so the queue handlers are detached before the QR page opens.
        /// The search and settings commands below do the same.
        /// </summary>
        private Task NavigateToQrCodePageViewModel() => NavigateTo<QrCodePageViewModel>();

        private Task NavigateToSearchPageCommandExecute() => NavigateTo<SearchPageViewModel>();

        private Task NavigateToSettingsPageCommandExecute() => NavigateTo<SettingsPageViewModel>();

        /// <summary>
        /// async void, so OnError cannot await it and exceptions here are not observed by the
        /// caller. Its keys come from the enum name, "MandatoryUpdate" and "MandatoryUpdateTitle";
        /// choosing update opens appUpdateService.StoreLink in the browser.
        /// </summary>
        private async void ShowConfirmMandatoryUpdate()
        {
            var yesActionText = TextSource.GetText("UpdateText");
            var message = TextSource.GetText(ErrorState.MandatoryUpdate.ToString());
            var title = TextSource.GetText($"{ErrorState.MandatoryUpdate}Title");
            var notActionText = TextSource.GetText("LaterText");

            if (await userMessages.ShowConfirmMessageAsync(message, title, yesActionText, notActionText).ConfigureAwait(false))
            {
                browser.Open(appUpdateService.StoreLink);
            }
        }
    }
}
