using Android.Content;
using RentaNia.Droid.ExtendedControls;
using RentaNia.ExtendedControls;
using Xamarin.Forms;
using ZXing.Net.Mobile.Forms.Android;

[assembly: ExportRenderer(typeof(ExtendedZXingScannerView), typeof(ExtendedZXingScannerViewRenderer))]
namespace RentaNia.Droid.ExtendedControls
{
    /// <summary>
    /// Renders the app's ExtendedZXingScannerView as ZXing's own scanner renderer does; MainActivity
    /// calls its Init.
    /// </summary>
    public class ExtendedZXingScannerViewRenderer : ZXingScannerViewRenderer
    {
        public ExtendedZXingScannerViewRenderer(Context context) : base(context)
        {
        }
    }
}
