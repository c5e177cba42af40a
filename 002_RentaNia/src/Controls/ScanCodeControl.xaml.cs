/*
 * Wraps a camera barcode decoder in a Xamarin.Forms view that reads QR and Data Matrix codes and
 * passes the decoded text to bindable MvvmCross commands. The constructor configures the decoder
 * once, covering the license, charset, timing, camera and symbologies. The hosting page must then
 * call OnAppearing to subscribe to decode events and start capture, and OnDisappearing to switch
 * the light off, stop capture, unsubscribe and close the camera. IsAnalyzing and
 * IsFlashLightEnabled are two-way bindable properties whose change callbacks push each new value
 * straight to the decoder or the flashlight. Failures in setup and teardown are reported to
 * metrics rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elteza.Metrics.Common;
using MvvmCross;
using MvvmCross.Logging;
using Plugin.CortexDecoderUnifiedXF;
using Plugin.CortexDecoderUnifiedXF.Abstractions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScanCodeControl : ContentView
	{
		/// <summary>
		/// A change here switches decoding on or off on the decoder at once, through
		/// IsAnalyzingPropertyChanged, but leaves video capture running.
		/// </summary>
		public static readonly BindableProperty IsAnalyzingProperty = BindableProperty.Create(
			propertyName: nameof(IsAnalyzing),
			returnType: typeof(bool),
			declaringType: typeof(ScanCodeControl),
			defaultValue: null,
			defaultBindingMode: BindingMode.TwoWay,
			propertyChanged: IsAnalyzingPropertyChanged);

		/// <summary>
		/// Every change is routed through ToggleFlashLight, so it has no effect while HasFlashLight
		/// is false.
		/// </summary>
		public static readonly BindableProperty IsFlashLightEnabledProperty = BindableProperty.Create(
			propertyName: nameof(IsFlashLightEnabled),
			returnType: typeof(bool),
			declaringType: typeof(ScanCodeControl),
			defaultValue: default(bool),
			defaultBindingMode: BindingMode.TwoWay,
			propertyChanged: IsFlashLightEnabledChanged);

		/// <summary>
		/// Has no change callback; the control reads it only as a gate for flashlight changes.
		/// </summary>
		public static readonly BindableProperty HasFlashLightProperty = BindableProperty.Create(
			propertyName: nameof(HasFlashLight),
			returnType: typeof(bool),
			declaringType: typeof(ScanCodeControl),
			defaultValue: default(bool),
			defaultBindingMode: BindingMode.TwoWay);

		/// <summary>
		/// Executed with the decoded text when a QR code is read; while it is null, QR results are
		/// dropped and decoding is switched back on.
		/// </summary>
		public static readonly BindableProperty QrCodeScannedCommandProperty = BindableProperty.Create(
			propertyName: nameof(QrCodeScannedCommand),
			returnType: typeof(MvvmCross.Commands.MvxAsyncCommand<string>),
			declaringType: typeof(ScanCodeControl),
			defaultBindingMode: BindingMode.TwoWay);

		/// <summary>
		/// Executed with the decoded text when a Data Matrix code is read; while it is null, such
		/// results are dropped and decoding is switched back on.
		/// </summary>
		public static readonly BindableProperty DmcCodeScannedCommandProperty = BindableProperty.Create(
			propertyName: nameof(DmcCodeScannedCommand),
			returnType: typeof(MvvmCross.Commands.MvxAsyncCommand<string>),
			declaringType: typeof(ScanCodeControl),
			defaultBindingMode: BindingMode.TwoWay);


		private readonly IMetrics metrics;
		private readonly IMvxLog log;
        /// <summary>
        /// Holds the status returned by SetLicenseKey so that CheckLicense can compare it and
        /// report it.
        /// </summary>
        private CDUnified_LicenseStatusCode lcs;
        private readonly ICortexDecoderUnifiedXF scanner;
        private readonly bool isAndroid;
        private string customerId = "YOUR_CORTEX_CUSTOMER_ID";
        private string licenseKeyStr = "YOUR_CORTEX_LICENSE_KEY";

        /// <summary>
        /// Reset to false in OnAppearing and set to true after the first light change that goes
        /// through the decoder's illumination; on iOS it decides which of the two light paths
        /// ToggleFlashLight takes.
        /// </summary>
        private bool isFirstRun;

		public ScanCodeControl()
		{
			// Resolved before the try block so the catch below can report construction failures.
			metrics = Mvx.IoCProvider.Resolve<IMetrics>();
			log = Mvx.IoCProvider.Resolve<IMvxLog>();
			try
			{
				InitializeComponent();
                scanner = CrossCortexDecoderUnifiedXF.Current;
                isAndroid = DeviceInfo.Platform == DevicePlatform.Android; 

                SetupScanner();
			}
			catch (Exception e)
			{
				metrics.TrackError(
					"Error Init ScanCodeControl",
					exception: e);
			}
		}

		public bool IsAnalyzing
		{
			get => (bool)GetValue(IsAnalyzingProperty);
			set => SetValue(IsAnalyzingProperty, value);
		}

		public bool IsFlashLightEnabled
		{
			get => (bool)GetValue(IsFlashLightEnabledProperty);
			set => SetValue(IsFlashLightEnabledProperty, value);
		}

		public bool HasFlashLight
		{
			get => (bool)GetValue(HasFlashLightProperty);
			set => SetValue(HasFlashLightProperty, value);
		}

		public MvvmCross.Commands.MvxAsyncCommand<string> DmcCodeScannedCommand
		{
			get => (MvvmCross.Commands.MvxAsyncCommand<string>)GetValue(DmcCodeScannedCommandProperty);
			set => SetValue(DmcCodeScannedCommandProperty, value);
		}

		public MvvmCross.Commands.MvxAsyncCommand<string> QrCodeScannedCommand
		{
			get => (MvvmCross.Commands.MvxAsyncCommand<string>)GetValue(QrCodeScannedCommandProperty);
			set => SetValue(QrCodeScannedCommandProperty, value);
		}

		/// <summary>
		/// Declared async void because BindableProperty callbacks are synchronous; an exception
		/// thrown by the toggle is not caught here.
		/// </summary>
		private static async void IsFlashLightEnabledChanged(BindableObject bindable, object oldValue, object newValue)
		{
			if (bindable is ScanCodeControl control)
			{
				var isEnabled = (bool) newValue;

				await control.ToggleFlashLight(isEnabled);
			}
		}

		private static void IsAnalyzingPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			if (bindable is ScanCodeControl control)
			{
				var isAnalyzing = (bool)newValue;
				control.scanner.EnableDecoding(isAnalyzing);
			}
		}

		/// <summary>
		/// Must be paired with OnDisappearing; calling it twice without that subscribes
		/// ScanningFinished twice, and each decode is then handled twice.
		/// </summary>
		public async void OnAppearing()
		{
			try
			{
                isFirstRun = false;
                scanner.decodeEvent += ScanningFinished;
                scanner.EnableDecoding(true);
                scanner.EnableVideoCapture(true);

				// Reapplies the bound flashlight state after capture starts, because
				// OnDisappearing forces the illumination off.
				await ToggleFlashLight(IsFlashLightEnabled);
			}
			catch (Exception e)
			{
				metrics.TrackError(
					"Failed to configure code scanner",
					exception: e);
			}
		}

		public void OnDisappearing()
		{
			try
			{
				// The light goes off first, then capture and decoding stop, before the handler is
				// removed and the camera is closed.
				scanner.SetIllumination(CDUnified_Illumination.Off);
                scanner.EnableVideoCapture(false);
                scanner.EnableDecoding(false);
                scanner.decodeEvent -= ScanningFinished;
                scanner.CloseCamera();
			}
			catch (Exception e)
			{
				metrics.TrackError(
					"Failed to dispose code scanner",
					exception: e);
			}
		}

        public void UpdatePreviewLayerOrientation()
        {
            scanner.UpdatePreviewLayerOrientation();
        }

		/// <summary>
		/// Example on iOS: right after OnAppearing, isFirstRun is false, so the first call uses the
		/// decoder's illumination and sets isFirstRun to true, and the next call goes to
		/// Xamarin.Essentials Flashlight. On Android every call uses the illumination path.
		/// </summary>
		private async Task ToggleFlashLight(bool isEnabled)
		{
			if (!HasFlashLight)
			{
				return;
			}

			if (isAndroid || !isFirstRun)
			{
                ToggleFlashLightAndroid(isEnabled);
                isFirstRun = true;
                return;
			}

            await ToggleFlashLightIos(isEnabled);
		}

		private void ToggleFlashLightAndroid(bool isEnabled)
		{
			scanner.SetIllumination(isEnabled ? CDUnified_Illumination.On : CDUnified_Illumination.Off);
        }

		private async Task ToggleFlashLightIos(bool isEnabled)
		{
			if (isEnabled)
			{
				await Xamarin.Essentials.Flashlight.TurnOnAsync();
			}
			else
			{
				await Xamarin.Essentials.Flashlight.TurnOffAsync();
			}
		}

        private void SetupScanner()
        {
            // A bad status is only logged by CheckLicense, so the rest of the setup runs either
            // way.
            lcs = scanner.SetLicenseKey(licenseKeyStr, customerId);
            CheckLicense();
            scanner.SetCharsetEncoding(CDUnified_CharsetEncoding.CS_UTF_8);
            scanner.SetBarcodeDecodeCnt(1, true);
            scanner.SetDecoderTimeLimitInMilliseconds(50);
            scanner.EnablePlayBeepOnScan(false);
            scanner.EnableVibrateOnScan(false);
            scanner.SetFocus(CDUnified_Focus.Auto);
            scanner.SetCameraType(CDUnified_CameraType.BackCamera);

            // QR, including Model 1 codes, and Data Matrix, including rectangular ones, are
            // enabled here to match the two symbology types that ScanningFinished dispatches.
            QRProperties qrProperties = new QRProperties
            {
                enabled = true,
                model1DecodingEnabled = true,
            };
            scanner.SetQRProperties(qrProperties);

            DataMatrixProperties dataMatrixProperties = new DataMatrixProperties
            {
                enabled = true,
                rectangularDecodingEnabled = true
            };
            scanner.SetDataMatrixProperties(dataMatrixProperties);

        }

        /// <summary>
        /// Tracks an event and logs an error when the status is anything other than
        /// LicenseActivated or the decoder reports the license invalid. Exceptions are tracked and
        /// logged, never rethrown, so construction continues.
        /// </summary>
        private void CheckLicense()
        {
            try {
                if (lcs != CDUnified_LicenseStatusCode.LicenseActivated || !scanner.IsLicenseValid())
                {
                    metrics?.TrackEvent("Invalid Cortext License", new Dictionary<string, string>
                    {
                        {"License Status Code", lcs.ToString()},
                        {"Valid License", scanner.IsLicenseValid().ToString()},
                    });
                    log?.Error("Cortext library license expired");
                }
            }
            catch (Exception exception)
            {
                metrics?.TrackError("Failed to validate cortex licens", exception: exception);
                log?.ErrorException("ScanCodeControl Failed to verify cortext library license", exception);
            }
        }


		/// <summary>
		/// Async void event handler that sends the decoded text to the command matching the
		/// symbology. When a command ran, this handler does not switch decoding back on; that is
		/// left to IsAnalyzing or OnAppearing. For any other symbology, or when no command is
		/// bound, decoding is enabled again so scanning continues.
		/// </summary>
		private async void ScanningFinished(object sender, DecodeEventArgs e)
		{
            var sendResult = false;

			if (e.symbologyType == CDUnified_SymbologyType.QR && QrCodeScannedCommand != null)
			{
				await QrCodeScannedCommand.ExecuteAsync(e.decodeData);
				sendResult = true;
			}
            else if (e.symbologyType == CDUnified_SymbologyType.DataMatrix && DmcCodeScannedCommand != null)
            {
                await DmcCodeScannedCommand.ExecuteAsync(e.decodeData);
                sendResult = true;
            }

            if (!sendResult) {
                scanner.EnableDecoding(true);
            }

		}

	}
}
