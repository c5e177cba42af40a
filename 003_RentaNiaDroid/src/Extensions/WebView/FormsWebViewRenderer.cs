using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Webkit;
using RentaNia.Droid.Extensions.WebView;
using RentaNia.Extensions.WebView;
using RentaNia.Extensions.WebView.Enumerations;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(FormsWebView), typeof(FormsWebViewRenderer))]
namespace RentaNia.Droid.Extensions.WebView
{
    /// <summary>
    /// Shows the app's FormsWebView in an Android WebView, with the client, the chrome client and the script bridge beside it:
    /// loads the element's Source by its ContentType, runs its scripts and reloads it for the element. OnControlChanged hands
    /// each new WebView to the app (MainActivity sets its settings there).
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
                webView.SetWebViewClient(new FormsWebViewClient(this));
                webView.SetWebChromeClient(new FormsWebViewChromeClient(this));
                // The page's script reaches the app as bridge.invokeAction(...).
                webView.AddJavascriptInterface(new FormsWebViewBridge(this), "bridge");
                SetNativeControl(webView);
                OnControlChanged?.Invoke(this, webView);
            }

            if (e.NewElement != null)
            {
                e.NewElement.OnJavascriptInjectionRequest = InjectJavascriptAsync;
                e.NewElement.OnRefreshRequested = Control.Reload;
                LoadSource();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == FormsWebView.SourceProperty.PropertyName)
                LoadSource();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Element != null)
            {
                Element.OnJavascriptInjectionRequest = null;
                Element.OnRefreshRequested = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The client's word that the page has loaded: the page gets a function for each of the element's callbacks, which sends
        /// its argument through the bridge as the action event HandleScriptReceived reads; then the element hears of it.
        /// </summary>
        internal void OnPageFinished()
        {
            if (Element == null) return;
            Control.EvaluateJavascript(string.Concat(Element.LocalCallbackNames.Select(name =>
                $"function {name}(data) {{ bridge.invokeAction(JSON.stringify({{ action: '{name}', data: data }})); }}")), null);
            Element.HandleContentLoaded();
        }

        /// <summary>
        /// A URL as it is, a local file from the app's assets, or the HTML string with its base URL.
        /// </summary>
        private void LoadSource()
        {
            if (string.IsNullOrEmpty(Element.Source)) return;
            switch (Element.ContentType)
            {
                case WebViewContentType.StringData:
                    Control.LoadDataWithBaseURL(Element.BaseUrl, Element.Source, "text/html", "UTF-8", null);
                    break;
                case WebViewContentType.LocalFile:
                    Control.LoadUrl("file:///android_asset/" + Element.Source);
                    break;
                default:
                    Control.LoadUrl(Element.Source);
                    break;
            }
        }

        private Task<string> InjectJavascriptAsync(string js)
        {
            var result = new JavascriptResult();
            Control.EvaluateJavascript(js, result);
            return result.Task;
        }

        /// <summary>The script's result as the page gives it (JSON), to the caller that awaits it.</summary>
        private class JavascriptResult : Java.Lang.Object, IValueCallback
        {
            private readonly TaskCompletionSource<string> source = new TaskCompletionSource<string>();

            public Task<string> Task => source.Task;

            public void OnReceiveValue(Java.Lang.Object value) => source.TrySetResult(value?.ToString());
        }
    }
}
