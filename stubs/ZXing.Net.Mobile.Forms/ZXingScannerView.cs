// Stands in for ZXing.Net.Mobile.Forms' ZXingScannerView: a camera scanner view; headless no camera feeds it.
using Xamarin.Forms;
using ZXing.Mobile;

namespace ZXing.Net.Mobile.Forms
{
    /// <summary>
    /// Only Options and IsScanning here; ZXing.Net.Mobile's view also raises OnScanResult and has
    /// IsAnalyzing and IsTorchOn.
    /// </summary>
    public class ZXingScannerView : View
    {
        public static readonly BindableProperty OptionsProperty =
            BindableProperty.Create(nameof(Options), typeof(MobileBarcodeScanningOptions), typeof(ZXingScannerView), MobileBarcodeScanningOptions.Default);

        public static readonly BindableProperty IsScanningProperty =
            BindableProperty.Create(nameof(IsScanning), typeof(bool), typeof(ZXingScannerView), false);

        public MobileBarcodeScanningOptions Options
        {
            get => (MobileBarcodeScanningOptions)GetValue(OptionsProperty);
            set => SetValue(OptionsProperty, value);
        }

        public bool IsScanning
        {
            get => (bool)GetValue(IsScanningProperty);
            set => SetValue(IsScanningProperty, value);
        }
    }
}
