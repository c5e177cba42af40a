using Android.Content;
using RentaNia.Droid.ExtendedControls;
using RentaNia.ExtendedControls;
using Xamarin.Forms;
using ZXing.Net.Mobile.Forms.Android;

[assembly: ExportRenderer(typeof(BarcodeImageView), typeof(BarcodeImageViewRenderer))]
namespace RentaNia.Droid.ExtendedControls
{
    /// <summary>
    /// Renders the app's BarcodeImageView as ZXing's own barcode image renderer does; MainActivity
    /// calls its Init.
    /// </summary>
    public class BarcodeImageViewRenderer : ZXingBarcodeImageViewRenderer
    {
        public BarcodeImageViewRenderer(Context context) : base(context)
        {
        }
    }
}
