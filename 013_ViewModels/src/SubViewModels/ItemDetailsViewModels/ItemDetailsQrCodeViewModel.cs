/*
 * Holds the QR code of one item, which comes from Setup, from text bound to QrCode, or from a
 * camera scan delivered as a QrCodeScannedMessage after navigating to the scanner page. Each
 * change to QrCode raises BarcodeValue and starts validation through the QR code service without
 * waiting for it. A valid code clears the field error and runs the service's mixed check against
 * the item, while an invalid or blank code switches the error view to the no-QR-code state.
 * ItemChangedEvent is raised by validation once isQrCodeSetuped is true.
 */
using MvvmCross.Commands;
using MvvmCross.Localization;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

using CrossCutting.Interfaces;
using static CrossCutting.Services.DevicePermissions;

using Models;
using Models.Messages;
using Models.Service;

using BusinessLogic.Interfaces;

using ViewModels.Interfaces;
using ViewModels.SubViewModelsInterfaces.ItemDetailsViewModels;
using System.Threading.Tasks;
using System;

namespace ViewModels.SubViewModels.ItemDetailsViewModels
{
    public class ItemDetailsQrCodeViewModel : MvxViewModel, IItemDetailsQrCodeViewModel
    {
        #region Private fields
        private readonly IMvxLanguageBinder textSource;

        private readonly IUserMessages userMessages;
        private readonly IQrCodeService qrCodeService;
        private readonly IMvxMessenger messenger;
        private readonly IDevicePermissions devicePermissions;
        private readonly IDeviceSettingsOpener deviceSettingsOpener;

        private MvxSubscriptionToken msgValueToken;

        private PenetrationEntity penetration;
        private INavigator navigator;
        /// <summary>
        /// Set true at the end of Setup; validation raises ItemChangedEvent only if it reads true
        /// when it reaches that step.
        /// </summary>
        private bool isQrCodeSetuped;
        /// <summary>
        /// Starts empty rather than null, so before a code is set BarcodeValue is just the URL
        /// prefix.
        /// </summary>
        private string qrCode = string.Empty;
        #endregion

        #region Constructor
        public ItemDetailsQrCodeViewModel(IUserMessages userMessages, IQrCodeService qrCodeService, 
            IMvxMessenger messenger, IDevicePermissions devicePermissions, IDeviceSettingsOpener deviceSettingsOpener)
        {
            this.userMessages = userMessages;
            this.qrCodeService = qrCodeService;
            this.messenger = messenger;
            this.devicePermissions = devicePermissions;
            this.deviceSettingsOpener = deviceSettingsOpener;
            this.textSource = new MvxLanguageBinder(string.Empty, string.Empty);
            this.ErrorDisplayData = new ErrorDisplayDataViewModel();
            ScanQrCommand = new MvxAsyncCommand(ScanQrCommandExecute);
        }
        #endregion

        public event EventHandler<bool> IsViewModelBusyEvent;

        public event EventHandler ItemChangedEvent;

        public int QrCodeMaxLength => this.qrCodeService.CharsCount;

        public string QrCode
        {
            get => qrCode;
            set
            {
                if (string.Equals(qrCode, value, StringComparison.Ordinal))
                {
                    return;
                }
                qrCode = value;
                // OnQrCodeChanged is async void, so the QrCode change below can be raised before
                // validation has finished.
                this.RaisePropertyChanged(nameof(BarcodeValue));
                OnQrCodeChanged();
                this.RaisePropertyChanged(nameof(QrCode));
            }
        }

        private string qrCodeError;
        public string QrCodeError
        {
            get => qrCodeError;
            set
            {
                if (string.Equals(qrCodeError, value, StringComparison.Ordinal))
                {
                    return;
                }
                qrCodeError = value;
                this.RaisePropertyChanged(nameof(QrCodeError));
            }
        }

        private bool isQrCodeError;
        public bool IsQrCodeError
        {
            get => isQrCodeError;
            set
            {
                if (isQrCodeError == value)
                {
                    return;
                }

                isQrCodeError = value;
                this.RaisePropertyChanged(nameof(IsQrCodeError));
            }
        }

        //Prefix added to ensure unique barcode value
        public string BarcodeValue => this.QrCodeUrl + QrCode;

        public ErrorDisplayDataViewModel ErrorDisplayData { get; }

        public IMvxAsyncCommand ScanQrCommand { get; }

        public string QrCodeUrl => this.qrCodeService.QrCodeUrl;

        public string QrCodeNumber => textSource.GetText("QrCodeNumber");

        private bool isBusy;
        public bool IsBusy
        {
            get => isBusy;
            set
            {
                if (isBusy == value)
                {
                    return;
                }
                isBusy = value;
                this.RaisePropertyChanged(nameof(IsBusy));
            }
        }

        public string RegexCheckText => this.qrCodeService.QrRegexExpression;

        #region Public methods
        public void Setup(PenetrationEntity penetrationEntity, INavigator navigator)
        {
            // The item is stored first, so setting QrCode validates the initial code and shows the
            // error view for an invalid one.
            this.penetration = penetrationEntity;
            // A blank stored code is never assigned, so no validation or change event runs; the
            // error view is switched to the no-QR-code state directly.
            if (!string.IsNullOrWhiteSpace(penetrationEntity.QrCode))
            {
                this.QrCode = penetrationEntity.QrCode;
            }
            else
            {
                SetErrorViewOrQrView(false);
            }
            this.isQrCodeSetuped = true;
            this.navigator = navigator;
        }
        public async Task ValidateQrCodeAndSetErrorsIfNeed()
        {
            // Validation before Setup has stored the item does nothing, leaving IsBusy unchanged.
            if (this.penetration == null)
            {
                return;
            }

            IsBusy = true;

            // For an invalid code the field error properties are left as they are; only the error
            // view below changes.
            var isQrValid = this.qrCodeService.ValidateQrCode(QrCode);
            if (isQrValid)
            {
                this.QrCodeError = string.Empty;
                this.IsQrCodeError = false;
                // Awaited before the change event, so listeners to ItemChangedEvent run after the
                // mixed check has completed.
                await this.qrCodeService.ValidateQrCodeForMixed(this.penetration, QrCode).ConfigureAwait(false);
            }
            
            if(this.isQrCodeSetuped)
            {
                ItemChangedEvent?.Invoke(this, null);
            }

            // Example: a valid non-blank code resets the error view; a code that fails validation,
            // or a blank one, shows the no-QR-code state.
            SetErrorViewOrQrView(isQrValid);

            IsBusy = false;
        }

        #endregion

        private async void OnQrCodeChanged()
        {
            await this.ValidateQrCodeAndSetErrorsIfNeed().ConfigureAwait(false);
        }

        /// <summary>
        /// Command to execute adding a new qr code from camera.
        /// </summary>
        /// <returns>The command.</returns>
        private async Task ScanQrCommandExecute()
        {
            // Only camera permission is needed here, unlike the photo flow, which also requires
            // storage.
            var curPermission = await devicePermissions.CheckPermissionStatusAsync(DevicePermission.Camera);
            if (curPermission == DevicePermissionStatus.Granted)
            {
                await NavigateToAddQrCodePageViewModel().ConfigureAwait(false);                
            }
            else
            {
                var results = await this.devicePermissions.RequestPermissionsAsync(new[] { DevicePermission.Camera }).ConfigureAwait(false);

                // A camera entry missing from the results counts as denied, which leads to the
                // settings prompt.
                var isCameraAccept = results.ContainsKey(DevicePermission.Camera) && (results[DevicePermission.Camera] == DevicePermissionStatus.Granted);

                if (isCameraAccept)
                {
                    await NavigateToAddQrCodePageViewModel().ConfigureAwait(false);
                }
                else
                {
                    var settingsButtonText = textSource.GetText("ButtonSettingsText");
                    var cancelButtonText = textSource.GetText("ButtonNotNowText");
                    var messageTitle = textSource.GetText("MessageNeedPermissionTitle");
                    var message = textSource.GetText("MessageNeedCameraPermissionText");

                    if (await userMessages.ShowConfirmMessageAsync(message, messageTitle, settingsButtonText, cancelButtonText).ConfigureAwait(false))
                    {
                        this.deviceSettingsOpener.OpenApplicationSettings();
                    }
                }
            }
        }

        private async Task NavigateToAddQrCodePageViewModel()
        {
            // Any earlier subscription is removed first so one scan is not handled twice after
            // repeated scanner launches.
            if (msgValueToken != null)
            {
                messenger.Unsubscribe<QrCodeScannedMessage>(msgValueToken);
            }

            msgValueToken = messenger.Subscribe<QrCodeScannedMessage>(OnQrScanned);

            await this.navigator.NavigateTo<AddQrCodePageViewModel>().ConfigureAwait(false);
        }

        private void OnQrScanned(QrCodeScannedMessage valueMsg)
        {
            // Unsubscribes on the first message, so each launch applies at most one scan; a blank
            // result is ignored and the current code stays.
            messenger.Unsubscribe<QrCodeScannedMessage>(msgValueToken);
            if(!String.IsNullOrWhiteSpace(valueMsg.QrCode))
            {
                this.QrCode = valueMsg.QrCode;
            }
        }

        private void SetErrorViewOrQrView(bool isQrValid)
        {
            // A code that passes validation but is blank still shows the no-QR-code state.
            if (isQrValid && !string.IsNullOrWhiteSpace(this.QrCode))
            {
                this.ErrorDisplayData.ResetErrorData();
                this.IsQrCodeError = false;
            }
            else
            {
                this.ErrorDisplayData.InitializeErrorData(ErrorDisplayDataType.NoQRCode);
            }
        }
    }
}
