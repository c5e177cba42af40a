using System;
using Android.Content;
using RentaNia.Droid.Extensions.WebView;
using RentaNia.Extensions.WebView;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(FormsWebView), typeof(FormsWebViewRenderer))]
namespace RentaNia.Droid.Extensions.WebView
{
    /// <summary>
    /// Shows the app's FormsWebView in an Android WebView, with the chrome client and the script
    /// bridge beside it. OnControlChanged hands each new WebView to the app (MainActivity sets its
    /// settings there).
    /// </summary>
    public class FormsWebViewRenderer : ViewRenderer<FormsWebView, Android.Webkit.WebView>
    {
        public static event EventHandler<Android.Webkit.WebView> OnControlChanged;

        public FormsWebViewRenderer(Context context) : base(context)
        {
        }

        /// <summary>Keeps the renderer in the app when the linker runs; nothing to set up.</summary>
        public static void Initialize()
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<FormsWebView> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null && Control == null)
            {
                var webView = new Android.Webkit.WebView(Context);
                webView.SetWebChromeClient(new FormsWebViewChromeClient(this));
                // The page's script reaches the app as bridge.invokeAction(...).
                webView.AddJavascriptInterface(new FormsWebViewBridge(this), "bridge");
                SetNativeControl(webView);
                OnControlChanged?.Invoke(this, webView);
            }
        }
    }
}
