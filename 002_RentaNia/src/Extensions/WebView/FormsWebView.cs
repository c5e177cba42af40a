using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using RentaNia.Extensions.WebView.Enumerations;
using RentaNia.Extensions.WebView.Models;
using Xamarin.Forms;

namespace RentaNia.Extensions.WebView
{
    /// <summary>
    /// The web view the survey and the web floor plan show their pages in: Source is a URL, an
    /// HTML string or a local file by ContentType; the page calls back into the app through the
    /// callbacks added by name, and the app runs script in it. A platform renderer shows it; with
    /// none (as headless) no page loads, so no script runs and InjectJavascriptAsync gives null.
    /// </summary>
    public class FormsWebView : View
    {
        /// <summary>
        /// The error code OnNavigationError reports when the page can't be reached.
        /// </summary>
        public const int BadConnectionError = -1;

        public static readonly BindableProperty ContentTypeProperty =
            BindableProperty.Create(nameof(ContentType), typeof(WebViewContentType), typeof(FormsWebView), WebViewContentType.Internet);

        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(string), typeof(FormsWebView), null);

        public static readonly BindableProperty BaseUrlProperty =
            BindableProperty.Create(nameof(BaseUrl), typeof(string), typeof(FormsWebView), null);

        private readonly Dictionary<string, Action<string>> localCallbacks = new Dictionary<string, Action<string>>();

        public event EventHandler<int> OnNavigationError;

        public event EventHandler OnContentLoaded;

        // Set by the platform renderer: runs script in the loaded page and gives its result.
        public Func<string, Task<string>> OnJavascriptInjectionRequest;

        // Set by the platform renderer: reloads the page.
        public Action OnRefreshRequested;

        public WebViewContentType ContentType
        {
            get { return (WebViewContentType)GetValue(ContentTypeProperty); }
            set { SetValue(ContentTypeProperty, value); }
        }

        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public string BaseUrl
        {
            get { return (string)GetValue(BaseUrlProperty); }
            set { SetValue(BaseUrlProperty, value); }
        }

        // The names the page's script calls back by: the platform renderer gives the page a function of each name.
        public IEnumerable<string> LocalCallbackNames => localCallbacks.Keys;

        public void AddLocalCallback(string functionName, Action<string> action)
        {
            localCallbacks[functionName] = action;
        }

        public Task<string> InjectJavascriptAsync(string js)
        {
            return OnJavascriptInjectionRequest?.Invoke(js) ?? Task.FromResult<string>(null);
        }

        public void Refresh()
        {
            OnRefreshRequested?.Invoke();
        }

        // The renderer reports the page's own events through these.
        public void HandleContentLoaded() => OnContentLoaded?.Invoke(this, EventArgs.Empty);

        public void HandleNavigationError(int errorCode) => OnNavigationError?.Invoke(this, errorCode);

        public void HandleScriptCall(string functionName, string data)
        {
            if (localCallbacks.TryGetValue(functionName, out var action))
            {
                action(data);
            }
        }

        // What the page's script sends through the renderer's bridge: an ActionEvent naming the callback, as JSON.
        public void HandleScriptReceived(string data)
        {
            var actionEvent = JsonConvert.DeserializeObject<ActionEvent>(data);
            HandleScriptCall(actionEvent.Action, actionEvent.Data);
        }
    }
}
