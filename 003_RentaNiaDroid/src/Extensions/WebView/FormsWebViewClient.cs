/*
 * Passes the WebView's page events on to the renderer that created this client. A finished page
 * goes to the renderer's OnPageFinished, which defines the page's callback functions and then
 * informs the element. A failed request goes straight to the element's HandleNavigationError.
 */
using Android.Webkit;
using RentaNia.Extensions.WebView;
using System;

namespace RentaNia.Droid.Extensions.WebView
{
    /// <summary>
    /// Tells the renderer's element how the page loads: loaded, or the error of a request (BadConnectionError when it could not
    /// be made, else its HTTP status).
    /// </summary>
    public class FormsWebViewClient : WebViewClient
    {
        /// <summary>
        /// Weak, so this client never keeps the renderer alive; once the renderer has been
        /// collected, each override below only runs the base class.
        /// </summary>
        private readonly System.WeakReference<FormsWebViewRenderer> reference;
        public FormsWebViewClient(FormsWebViewRenderer renderer)
        {
            reference = new System.WeakReference<FormsWebViewRenderer>(renderer);
        }

        public override void OnPageFinished(Android.Webkit.WebView view, string url)
        {
            base.OnPageFinished(view, url);
            if (reference.TryGetTarget(out var renderer)) renderer.OnPageFinished();
        }

        public override void OnReceivedError(Android.Webkit.WebView view, IWebResourceRequest request, WebResourceError error)
        {
            base.OnReceivedError(view, request, error);
            if (reference.TryGetTarget(out var renderer)) renderer.Element?.HandleNavigationError(FormsWebView.BadConnectionError);
        }

        public override void OnReceivedHttpError(Android.Webkit.WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
        {
            base.OnReceivedHttpError(view, request, errorResponse);
            // The code passed on is the response's HTTP status, e.g. 404 for a page the server
            // does not find.
            if (reference.TryGetTarget(out var renderer)) renderer.Element?.HandleNavigationError(errorResponse.StatusCode);
        }
    }
}
