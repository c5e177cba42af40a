using System;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using CrossCutting.Interfaces;
using MvvmCross.Commands;
using ViewModels.SubViewModels.SearchViewModel;

namespace ViewModels
{
    /// <summary>
    /// Represents the abstract class for Scan Codes page view models.
    /// </summary>
    public abstract class ScanCodeCommonViewModel : CommonViewModel
    {
        private readonly ISettingsStorageService settingsStorageService;
        private readonly IFlashLightDetectHelper flashLightDetectHelper;
        private bool isAnalyzing;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScanCodeCommonViewModel"/> class.
        /// </summary>
        /// <param name="commonServiceAgregator">Common service aggregator instance.</param>
        /// <param name="settingsStorageService">Settings storage service</param>
        /// <param name="flashLightDetectHelper">Flashlight detect helper</param>
        public ScanCodeCommonViewModel(
            ICommonServiceAgregator commonServiceAgregator,
            ISettingsStorageService settingsStorageService,
            IFlashLightDetectHelper flashLightDetectHelper)
            : base(commonServiceAgregator)
        {
            CodeScanCommand = new MvxAsyncCommand<string>(CodeScanCommandExecute);
            ToggleFlashLightCommand = new MvxCommand(ToggleFlashLightCommandExecute);
            this.settingsStorageService = settingsStorageService;
            this.flashLightDetectHelper = flashLightDetectHelper;

            // The loader starts visible.
            IsLoaderVisible = true;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the camera is analyzing the QR-Code.
        /// </summary>
        public bool IsAnalyzing
        {
            get => isAnalyzing;
            set
            {
                if (isAnalyzing == value)
                {
                    return;
                }

                isAnalyzing = value;

                RaisePropertyChanged(() => IsAnalyzing);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether FlashLight is enabled or not.
        /// </summary>
        public bool IsFlashLightEnabled
        {
            // Reports false on devices without a flashlight even when the stored setting is true,
            // so the toggle never shows as on there.
            get => HasFlashLight && settingsStorageService.IsFlashLightEnabled;

            set
            {
                // Compares against the combined getter, so on a device without a flashlight
                // setting true is still written and raises a change each time.
                if (IsFlashLightEnabled == value)
                {
                    return;
                }

                // The setting is persisted, so the flashlight state carries over to later scanner
                // sessions.
                settingsStorageService.IsFlashLightEnabled = value;

                RaisePropertyChanged(() => IsFlashLightEnabled);
            }
        }

        /// <summary>
        /// Gets a value indicating whether device has flashlight or not.
        /// </summary>
        public bool HasFlashLight => flashLightDetectHelper.HasFlashLight;

        /// <summary>
        /// Gets scan code command.
        /// </summary>
        public IMvxAsyncCommand<string> CodeScanCommand { get; }

        /// <summary>
        /// Gets toggle flash light command.
        /// </summary>
        public IMvxCommand ToggleFlashLightCommand { get; }

        protected abstract string TitleMessageKey { get; }

        protected abstract string TextMessageKey { get; }

        protected override bool IsAssignedMessagesQueue => false;

        protected abstract Task ProcessScanResult(string scanResult);

        protected abstract string Validate(string scanResult);

        public override void ViewAppearing()
        {
            // Analysis runs only while the page is visible; ViewDisappearing turns it off again.
            IsAnalyzing = true;
            base.ViewAppearing();
        }

        public override void ViewDisappearing()
        {
            IsAnalyzing = false;
            base.ViewDisappearing();
        }

        private async Task CodeScanCommandExecute(string scanResult)
        {
            // Stops analysis first so the camera does not fire the command again while this scan
            // is being validated or the popup is open.
            IsAnalyzing = false;
            var resultValidationText = Validate(scanResult);

            // A null or empty result from Validate means the scan was rejected and the user is
            // offered a retry.
            if (!string.IsNullOrEmpty(resultValidationText))
            {
                await ProcessScanResult(resultValidationText).ConfigureAwait(false);
            }
            else
            {
                // The popup returns false on cancel, which closes the scanner; true resumes
                // analysis so the next code can be read.
                if (!await ShowTryAgainPopup().ConfigureAwait(false))
                {
                    await Close().ConfigureAwait(false);
                }
                else
                {
                    IsAnalyzing = true;
                }
            }
        }

        private Task<bool> ShowTryAgainPopup()
        {
            var btnTryAgain = TextSource.GetText("ButtonTryAgainText");
            var btnCancel = TextSource.GetText("ButtonCancelText");
            var title = TextSource.GetText(TitleMessageKey);
            var text = TextSource.GetText(TextMessageKey);

            return userMessages.ShowConfirmMessageAsync(text, title, btnTryAgain, btnCancel);
        }

        private void ToggleFlashLightCommandExecute()
        {
            IsFlashLightEnabled = !IsFlashLightEnabled;
        }
    }
}
