// Stands in for ZXing.Net.Mobile's Android side: PermissionsHandler (no permission is pending here) and the Forms renderers' bases.
using Android.Content;
using Android.Widget;
using Xamarin.Forms.Platform.Android;

namespace ZXing.Net.Mobile.Android
{
    public static class PermissionsHandler
    {
        /// <summary>
        /// Does nothing here; ZXing.Net.Mobile's version passes the result on to the scanner's
        /// pending permission request.
        /// </summary>
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, global::Android.Content.PM.Permission[] grantResults)
        {
        }
    }
}

namespace ZXing.Net.Mobile.Forms.Android
{
    public class ZXingScannerViewRenderer : ViewRenderer<ZXing.Net.Mobile.Forms.ZXingScannerView, global::Android.Views.View>
    {
        public ZXingScannerViewRenderer(Context context) : base(context)
        {
        }

        public static void Init()
        {
        }
    }

    public class ZXingBarcodeImageViewRenderer : ViewRenderer<ZXing.Net.Mobile.Forms.ZXingBarcodeImageView, ImageView>
    {
        public ZXingBarcodeImageViewRenderer(Context context) : base(context)
        {
        }

        public static void Init()
        {
        }
    }
}
