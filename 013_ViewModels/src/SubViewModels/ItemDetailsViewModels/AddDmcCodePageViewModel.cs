/*
 * Runs a scan page for DMC codes on top of ScanCodeCommonViewModel. Validate passes the scanned
 * text through only when IDmcCodeService accepts it. ProcessScanResult closes the page and then
 * publishes a DmcCodeScannedMessage carrying the code, so subscribers get it after the page is
 * gone.
 */
using BusinessLogic.Interfaces;
using CrossCutting.Interfaces;
using DataAccess.Interfaces;
using Models.Messages;
using MvvmCross.Plugin.Messenger;
using System.Threading.Tasks;

namespace ViewModels.SubViewModels.ItemDetailsViewModels
{
    public class AddDmcCodePageViewModel : ScanCodeCommonViewModel
    {
        readonly IDmcCodeService dmcCodeService;
        readonly IMvxMessenger messenger;
        public AddDmcCodePageViewModel(
            IMvxMessenger messenger,
            IQrCodeService qrCodeService,
            ICommonServiceAgregator commonServiceAgregator,
            ISettingsStorageService settingsStorageService,
            IFlashLightDetectHelper flashLightDetectHelper,
            IDmcCodeService dmcCodeService) : base(commonServiceAgregator, settingsStorageService, flashLightDetectHelper)
        {
            this.messenger = messenger;
            this.dmcCodeService = dmcCodeService;
        }

        /// <summary>
        /// Localization keys for the invalid-code title and message, supplied to the base class
        /// through these overrides.
        /// </summary>
        protected override string TitleMessageKey => "DmcInvalidError";

        protected override string TextMessageKey => "DmcScanError";

        public override async Task Initialize()
        {
            await base.Initialize();
            Title = TextSource.GetText("DmcScanPageTitle");
        }

        /// <summary>
        /// Close is awaited before publishing, so the message goes out only after the page has
        /// closed.
        /// </summary>
        protected override async Task ProcessScanResult(string scanResult)
        {
            await Close().ConfigureAwait(false);
            messenger.Publish(new DmcCodeScannedMessage(this)
            {
                DmcCode = scanResult
            });
        }

        /// <summary>
        /// Returns the input when IsDmcCodeValid accepts it and string.Empty when it does not; a
        /// rejected scan never yields its own text.
        /// </summary>
        protected override string Validate(string scanResult)
        {
            var isDmcCodeValid = dmcCodeService.IsDmcCodeValid(scanResult);

            if (isDmcCodeValid == false)
            {
                return string.Empty;
            }

            return scanResult;
        }
    }
}
