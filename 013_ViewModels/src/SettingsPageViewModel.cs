using System;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using BusinessLogic.Services;
using CrossCutting.Enums;
using CrossCutting.Interfaces;
using static CrossCutting.Services.DevicePermissions;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.ViewModels;
using ViewModels.SectionRows;

namespace ViewModels
{
    /// <summary>
    /// Settings page view model.
    /// </summary>
    public class SettingsPageViewModel : CommonViewModel
    {
        private readonly IDeviceInfoService deviceInfoService;
        private readonly ISettingsStorageService settingsStorageService;
        private readonly ILoginService loginService;
        private readonly IEmailService emailService;
        private readonly IUserDataService userDataService;
        private readonly IApplyChangesValidator applyChangesValidator;
        private readonly IBackupDataService backupDataService;
        private bool isRefresh;
        private bool isBackUpCreating;
        private IMvxCommand sendLogCommand;
        private IMvxAsyncCommand createBackupDataCommand;
        private IMvxCommand logoutCommand;
        private IMvxCommand viewReleaseNotesCommand;
        private IMvxCommand viewLicensesCommand;
        private IMvxCommand viewPrivacyPolicyCommand;
        private IMvxAsyncCommand refreshCommand;
        private IMvxAsyncCommand backButtonCommand;
        private TextCellWithImageViewModel userViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsPageViewModel"/> class.
        /// </summary>
        /// <param name="deviceInfoService">Device information.device information service.</param>
        /// <param name="settingsStorageService">Settings storage service.</param>
        /// <param name="loginService">Login service.</param>
        /// <param name="emailService">Email service.</param>
        /// <param name="userDataService">User data service.</param>
        /// <param name="applyChangesValidator">Apply changes validator.</param>
        /// <param name="backupDataService">Backup data service.</param>
        /// <param name="commonServiceAgregator">Common service agregator.</param>
        public SettingsPageViewModel(
            IDeviceInfoService deviceInfoService,
            ISettingsStorageService settingsStorageService,
            ILoginService loginService,
            IEmailService emailService,
            IUserDataService userDataService,
            IApplyChangesValidator applyChangesValidator,
            IBackupDataService backupDataService,
            ICommonServiceAgregator commonServiceAgregator) : base(commonServiceAgregator)
        {
            this.deviceInfoService = deviceInfoService;
            this.settingsStorageService = settingsStorageService;
            this.loginService = loginService; 
            this.emailService = emailService;
            this.userDataService = userDataService;
            this.backupDataService = backupDataService;
            this.loginService = loginService;
            this.emailService = emailService;
            this.applyChangesValidator = applyChangesValidator;
            LogoutCommand = new MvxAsyncCommand(LogoutCommandExecute);
            CreateBackupDataCommand = new MvxAsyncCommand(CreateBackupDataCommandExecute);
            ViewReleaseNotesCommand = new MvxCommand(ViewReleaseNotesCommandExecute);
            ViewPrivacyPolicyCommand = new MvxCommand(ViewPrivacyPolicyCommandExecute);
            SendLogCommand = new MvxCommand(SendLogCommandExecute);
            RefreshCommand = new MvxAsyncCommand(RefreshCommandExecute);
            BackButtonCommand = new MvxAsyncCommand(BackButtonCommandExecute);
            ViewLicensesCommand = new MvxAsyncCommand(ViewLicensesCommandExecute);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the offline mode is on and value is true.
        /// otherwise - false.
        /// </summary>
        public bool IsOfflineMode
        {
            // Offline mode lives on the shared connection object, so this property reflects
            // changes made elsewhere; OnConnectionChanged re-raises it while the page is visible.
            get => connection.IsOfflineMode;
            set
            {
                // Returning early on an unchanged value keeps two-way bindings from writing the
                // same value back and raising change notifications in a loop.
                if (IsOfflineMode == value)
                {
                    return;
                }

                connection.IsOfflineMode = value;
                RaisePropertyChanged(() => IsOfflineMode);
            }
        }

        /// <summary>
        /// Gets if feature "Take photo by adding item" is available.
        /// </summary>
        /// <value>
        ///         <c>true</c> if is available; otherwise, <c>false</c>.
        /// </value>
        public bool IsTakePhotoByAddingItemAvailable => !settingsStorageService.IsStructural;

        /// <summary>
        /// Gets or sets if feature "Take photo by adding item" is enabled.
        /// </summary>
        /// <value>
        ///         <c>true</c> if is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsTakePhotoByAddingItemEnabled
        {
            // The value is read from and written to settings storage, so the choice persists
            // beyond this page and survives a reload.
            get => settingsStorageService.IsTakePhotoByAddingItemEnabled;
            set
            {
                if (IsTakePhotoByAddingItemEnabled == value)
                {
                    return;
                }

                settingsStorageService.IsTakePhotoByAddingItemEnabled = value;
                RaisePropertyChanged(() => IsTakePhotoByAddingItemEnabled);
            }
        }

        /// <summary>
        /// Gets application version data.
        /// </summary>
        /// <value>
        /// The app version.
        /// </value>
        public string AppVersion => $"{deviceInfoService.AppVersion}({deviceInfoService.AppBuildVersion})";

        /// <summary>
        /// Gets or sets a value indicating whether this instance is refresh.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is refresh; otherwise, <c>false</c>.
        /// </value>
        public bool IsRefresh
        {
            get => isRefresh;
            set
            {
                if (isRefresh == value)
                {
                    return;
                }

                isRefresh = value;
                RaisePropertyChanged(() => IsRefresh);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is back up creating.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is back up creating; otherwise, <c>false</c>.
        /// </value>
        public bool IsBackUpCreating
        {
            get => isBackUpCreating;
            set
            {
                if (isBackUpCreating == value)
                {
                    return;
                }

                // While this flag is true, BackButtonCommand does nothing, so the page cannot be
                // closed mid-backup.
                isBackUpCreating = value;
                RaisePropertyChanged(() => IsBackUpCreating);
            }
        }

        /// <summary>
        /// Gets or sets the send log command.
        /// </summary>
        /// <value>The send log command.</value>
        public IMvxCommand SendLogCommand
        {
            get => sendLogCommand;
            set
            {
                if (Equals(sendLogCommand, value))
                {
                    return;
                }

                sendLogCommand = value;
                RaisePropertyChanged(() => SendLogCommand);
            }
        }

        /// <summary>
        /// Gets or sets the create backup data command.
        /// </summary>
        /// <value>The create backup data command.</value>
        public IMvxAsyncCommand CreateBackupDataCommand
        {
            get => createBackupDataCommand;
            set
            {
                if (Equals(createBackupDataCommand, value))
                {
                    return;
                }

                createBackupDataCommand = value;
                RaisePropertyChanged(() => CreateBackupDataCommand);
            }
        }

        /// <summary>
        /// Gets or sets the logout command.
        /// </summary>
        /// <value>
        /// The logout command.
        /// </value>
        public IMvxCommand LogoutCommand
        {
            get => logoutCommand;
            set
            {
                if (Equals(logoutCommand, value))
                {
                    return;
                }

                logoutCommand = value;
                RaisePropertyChanged(() => LogoutCommand);
            }
        }

        /// <summary>
        /// Gets or sets the release notes command.
        /// </summary>
        /// <value>
        /// The release notes command.
        /// </value>
        public IMvxCommand ViewReleaseNotesCommand
        {
            get => viewReleaseNotesCommand;
            set
            {
                if (Equals(viewReleaseNotesCommand, value))
                {
                    return;
                }

                viewReleaseNotesCommand = value;
                RaisePropertyChanged(() => ViewReleaseNotesCommand);
            }
        }

        /// <summary>
        /// Gets or sets the view licenses command.
        /// </summary>
        /// <value>The view licenses command.</value>
        public IMvxCommand ViewLicensesCommand
        {
            get => viewLicensesCommand;
            set
            {
                if (Equals(viewLicensesCommand, value))
                {
                    return;
                }

                viewLicensesCommand = value;
                RaisePropertyChanged(() => ViewLicensesCommand);
            }
        }

        /// <summary>
        /// Gets or sets the privacy policy command.
        /// </summary>
        /// <value>
        /// The privacy policy command.
        /// </value>
        public IMvxCommand ViewPrivacyPolicyCommand
        {
            get => viewPrivacyPolicyCommand;
            set
            {
                if (Equals(viewPrivacyPolicyCommand, value))
                {
                    return;
                }

                viewPrivacyPolicyCommand = value;
                RaisePropertyChanged(() => ViewPrivacyPolicyCommand);
            }
        }

        /// <summary>
        /// Gets or sets the refresh command.
        /// </summary>
        /// <value>
        /// The refresh command.
        /// </value>
        public IMvxAsyncCommand RefreshCommand
        {
            get => refreshCommand;
            set
            {
                if (Equals(refreshCommand, value))
                {
                    return;
                }

                refreshCommand = value;
                RaisePropertyChanged(() => RefreshCommand);
            }
        }

        /// <summary>
        /// Gets or sets the back button command.
        /// </summary>
        /// <value>
        /// The back button command.
        /// </value>
        public IMvxAsyncCommand BackButtonCommand
        {
            get => backButtonCommand;
            set
            {
                if (Equals(backButtonCommand, value))
                {
                    return;
                }

                backButtonCommand = value;
                RaisePropertyChanged(() => BackButtonCommand);
            }
        }

        /// <summary>
        /// Gets or sets the configuration for user view model.
        /// </summary>
        /// <value>
        /// The configuration for user view model.
        /// </value>
        public TextCellWithImageViewModel UserViewModel
        {
            get => userViewModel;
            private set
            {
                if (Equals(userViewModel, value))
                {
                    return;
                }

                userViewModel = value;
                RaisePropertyChanged(() => UserViewModel);
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <returns>The initialization task.</returns>
        public override async Task Initialize()
        {
            // Base initialization runs first so TextSource and the shared services are ready
            // before the title is localized.
            await base.Initialize();

            Title = TextSource.GetText("SettingsPageText");
            IsLoaderVisible = true;

            // The user row must be built before RaiseAllPropertiesChanged so the first binding
            // pass sees it.
            SetUserViewModel();

            await RaiseAllPropertiesChanged();
            IsLoaderVisible = false;
        }

        /// <summary>
        /// Views the appearing.
        /// </summary>
        public override void ViewAppearing()
        {
            base.ViewAppearing();
            // Subscribing on appear and unsubscribing on disappear keeps the connection object
            // from holding this view model and raising events while the page is hidden; the two
            // calls must stay paired.
            connection.ConnectionChanged += OnConnectionChanged;
        }

        /// <summary>
        /// Views the disappearing.
        /// </summary>
        public override void ViewDisappearing()
        {
            base.ViewDisappearing();
            connection.ConnectionChanged -= OnConnectionChanged;
        }

        /// <summary>
        /// Logouts command execution.
        /// </summary>
        /// <returns>The command execution.</returns>
        private async Task LogoutCommandExecute()
        {
            // Logout is refused while any project is syncing, and an error is queued instead of
            // interrupting the sync.
            var isSyncing = await applyChangesValidator.IsAnyProjectSyncing().ConfigureAwait(false);

            if (!isSyncing)
            {
                IsLoaderVisible = true;
                // Logout is called before navigation, so the login page opens with the session
                // already cleared.
                loginService.Logout();
                await NavigateTo<LoginPageViewModel>().ConfigureAwait(false);
                IsLoaderVisible = false;
            }
            else
            {
                notificationQueue.SetError(ErrorState.CantPerformDueToSyncInProgress);
            }
        }

        /// <summary>
        /// Creates the backup data on the device command execution.
        /// </summary>
        /// <returns>The backup data on the device command execution.</returns>
        private async Task CreateBackupDataCommandExecute()
        {
            // The flag is set before the permission prompt, so back navigation is blocked while
            // the system dialog or the explanation message is shown.
            IsBackUpCreating = true;

            // If permission is denied, the user is told why and may open the app settings. No
            // backup is attempted in that case, and the user has to tap again after granting
            // permission.
            if (await TryGetStoragePermission().ConfigureAwait(false))
            {
                IsLoaderVisible = true;
                Log.Info($"CreateBackupDataCommand called {deviceInfoService.FullDeviceInfo}");
                // If CreateBackup throws, the loader and IsBackUpCreating are still cleared, so back
                // navigation is not left blocked.
                try
                {
                    await backupDataService.CreateBackup().ConfigureAwait(false);
                }
                finally
                {
                    IsLoaderVisible = false;
                    IsBackUpCreating = false;
                }
            }
            else
            {
                var resultOk = TextSource.GetText("ButtonSettingsText");
                var resultCancel = TextSource.GetText("ButtonNotNowText");
                var title = TextSource.GetText("MessageNeedPermissionTitle");
                var message = TextSource.GetText("MessageNeedExternalStoragePermissionText");
                var isUserRedirectionToSettings = await userMessages.ShowConfirmMessageAsync(message, title, resultOk, resultCancel).ConfigureAwait(false);

                if (isUserRedirectionToSettings)
                {
                    deviceSettingsOpener.OpenApplicationSettings();
                }
            }

            IsBackUpCreating = false;
        }

        /// <summary>
        /// Checking the current status first avoids a system prompt when storage access is already
        /// granted; the request result is then read only for the Storage key.
        /// </summary>
        private async Task<bool> TryGetStoragePermission()
        {
            var permissionStatus = await devicePermissions.CheckPermissionStatusAsync(DevicePermission.Storage).ConfigureAwait(false);
            if (permissionStatus == DevicePermissionStatus.Granted)
            {
                return true;
            }

            var permissions = await devicePermissions.RequestPermissionsAsync(DevicePermission.Storage).ConfigureAwait(false);

            return permissions[DevicePermission.Storage] == DevicePermissionStatus.Granted;
        }

        private void ViewReleaseNotesCommandExecute()
        {
            IsLoaderVisible = true;
            // The address is taken from the localized texts, so each language can point to its own
            // release notes page.
            browser.Open(TextSource.GetText("ReleaseNotesUrl"));
            IsLoaderVisible = false;
        }

        private void ViewPrivacyPolicyCommandExecute()
        {
            IsLoaderVisible = true;
            browser.Open(TextSource.GetText("PrivacyPolicyUrl"));
            IsLoaderVisible = false;
        }

        private async Task ViewLicensesCommandExecute()
        {
            IsLoaderVisible = true;
            await NavigateTo<LicensesPageViewModel>().ConfigureAwait(false);
            IsLoaderVisible = false;
        }

        private void SendLogCommandExecute()
        {
            emailService.SendLogsEmail();
        }

        private async Task RefreshCommandExecute()
        {
            IsRefresh = true;

            // The update check and download run on a worker thread. The pull-to-refresh indicator
            // is cleared only after both have finished.
            await Task.Run(async () =>
            {
                // When an update is needed, the account refresh is skipped entirely.
                var isUpdateNeeded = await appUpdateService.IsNeededToUpdate(needNotifyUser: true).ConfigureAwait(false);

                if (isUpdateNeeded)
                {
                    return;
                }

                // With no connection the refresh ends silently, and the existing user data stays
                // as it is.
                if (connection.IsOnline)
                {
                    try
                    {
                        await userDataService.DownloadAccountInformation().ConfigureAwait(false);
                        await RaisePropertyChanged(nameof(IsTakePhotoByAddingItemAvailable));
                        SetUserViewModel();
                    }
                    catch (Exception ex)
                    {
                        // Download failures are logged rather than rethrown, so the refresh
                        // indicator is still cleared.
                        Log.ErrorException("SettingsPageViewModel Download account information failed", ex);
                    }
                }
            });

            IsRefresh = false;
        }

        private void SetUserViewModel()
        {
            var userName = userDataService.UserName;
            var userEmail = userDataService.UserEmail;
            var userIcon = userDataService.UserIconPath;

            if (UserViewModel != null)
            {
                // The old row's image source is cleared before it is replaced, so a bound image
                // view lets go of the previous icon.
                UserViewModel.ImageSource = string.Empty;
            }

            // A new row object is created each time, so the reference-equality check in the setter
            // always raises a change.
            UserViewModel = new TextCellWithImageViewModel(userName, userEmail, userIcon);
        }

        private async Task BackButtonCommandExecute()
        {
            if (IsBackUpCreating)
            {
                return;
            }

            await Close().ConfigureAwait(false);
        }

        private void OnConnectionChanged(object sender, EventArgs e)
        {
            // Offline mode may be toggled by the connection service itself, and this keeps the
            // switch in step with it.
            RaisePropertyChanged(nameof(IsOfflineMode));
        }
    }
}
