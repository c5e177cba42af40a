/*
 * Provides a web Chrome client that keeps only a weak, internally visible reference to its
 * renderer and overrides no behaviour.
 */
using Android.Webkit;
using System;

namespace RentaNia.Droid.Extensions.WebView
{
    public class FormsWebViewChromeClient : WebChromeClient
    {
        internal readonly System.WeakReference<FormsWebViewRenderer> Reference;
        public FormsWebViewChromeClient(FormsWebViewRenderer renderer)
        {
            Reference = new System.WeakReference<FormsWebViewRenderer>(renderer);
        }
    }
}
