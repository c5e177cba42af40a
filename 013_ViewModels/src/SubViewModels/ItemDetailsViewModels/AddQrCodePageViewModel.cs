/*
 * Scan page for adding a QR code to an item, built on QrCodePageViewModel with its own message
 * text and title. When a scan result reaches ProcessScanResult, the page closes first and then
 * publishes a QrCodeScannedMessage holding the code, so the receiving page gets the code after
 * this one is dismissed.
 */
using BusinessLogic.Interfaces;
using CrossCutting.Interfaces;
using DataAccess.Interfaces;
using Models.Messages;
using MvvmCross.Plugin.Messenger;
using System.Threading.Tasks;

namespace ViewModels.SubViewModels.ItemDetailsViewModels
{
    public class AddQrCodePageViewModel : QrCodePageViewModel
    {
        private readonly IMvxMessenger messenger;

        public AddQrCodePageViewModel(
            IMvxMessenger messenger,
            IQrCodeService qrCodeService,
            ICommonServiceAgregator commonServiceAgregator,
            ISettingsStorageService settingsStorageService,
            IFlashLightDetectHelper flashLightDetectHelper) : base(qrCodeService, commonServiceAgregator, settingsStorageService, flashLightDetectHelper)
        {
            this.messenger = messenger;
        }

        /// <summary>
        /// Localization key for the text shown when a scanned QR code is rejected; this replaces
        /// the base class's key.
        /// </summary>
        protected override string TextMessageKey => "NotEltezaQrCodeAddText";

        public override async Task Initialize()
        {
            await base.Initialize();
            Title = TextSource.GetText("QrPageTitle");
        }

        /// <summary>
        /// The QR code is published only after Close completes.
        /// </summary>
        protected override async Task ProcessScanResult(string scanResult)
        {
            await Close().ConfigureAwait(false);
            messenger.Publish(new QrCodeScannedMessage(this) { QrCode = scanResult });
        }
    }
}
