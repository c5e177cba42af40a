using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using CrossCutting.Interfaces;
using ViewModels.NavigationParameters;

namespace ViewModels
{
    /// <summary>
    /// Represents a data context associated with <see cref="Views.QrCodePage"/>.
    /// </summary>
    public class QrCodePageViewModel : ScanCodeCommonViewModel
    {
        protected readonly IQrCodeService qrCodeService;

        /// <summary>
        /// Initializes a new instance of the <see cref="QrCodePageViewModel"/> class.
        /// </summary>
        /// <param name="qrCodeService">Class to validate and parse qr-code specific value</param>
        /// <param name="commonServiceAgregator">Common service aggregator instance.</param>
        /// <param name="settingsStorageService">Settings storage service</param>
        /// <param name="flashLightDetectHelper">Flashlight detect helper</param>
        public QrCodePageViewModel(
            IQrCodeService qrCodeService,
            ICommonServiceAgregator commonServiceAgregator,
            ISettingsStorageService settingsStorageService,
            IFlashLightDetectHelper flashLightDetectHelper)
            : base(commonServiceAgregator, settingsStorageService, flashLightDetectHelper)
        {
            this.qrCodeService = qrCodeService;
        }

        /// <summary>
        /// Resource key for the title of the retry popup shown after an invalid scan.
        /// </summary>
        protected override string TitleMessageKey => "NotEltezaQrCodeTitle";

        protected override string TextMessageKey => "NotEltezaQrCodeSearchText";

        /// <summary>
        /// Initializes current view model.
        /// </summary>
        /// <returns>A task.</returns>
        public override async Task Initialize()
        {
            await base.Initialize();

            Title = TextSource.GetText("QrPageTitle");
        }

        /// <summary>
        /// Receives the value returned by Validate, not the raw scan, so the search page only ever
        /// gets a code that passed validation.
        /// </summary>
        protected override async Task ProcessScanResult(string scanResult)
        {
            SearchByQrViewModelNavigationParameter parameter = new SearchByQrViewModelNavigationParameter
            {
                QrCode = scanResult,
            };
            await NavigateTo<SearchByQrPageViewModel, SearchByQrViewModelNavigationParameter>(parameter)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Must return null or empty for an unusable code; any non-empty result is treated as valid
        /// and passed on to ProcessScanResult.
        /// </summary>
        protected override string Validate(string scanResult)
        {
            return qrCodeService.ValidateAndGetQrCodeValue(scanResult);
        }
    }
}
