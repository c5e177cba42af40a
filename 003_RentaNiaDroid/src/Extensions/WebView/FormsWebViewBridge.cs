/*
 * Exposes a method that web page script can call, passing its string on to the renderer's element
 * while holding the renderer only weakly.
 */
using Android.Webkit;
using Java.Interop;
using System;

namespace RentaNia.Droid.Extensions.WebView
{
    public class FormsWebViewBridge : Java.Lang.Object
    {
        private readonly System.WeakReference<FormsWebViewRenderer> reference;
        public FormsWebViewBridge(FormsWebViewRenderer renderer)
        {
            reference = new System.WeakReference<FormsWebViewRenderer>(renderer);
        }

        /// <summary>
        /// The Export name is the method name script calls on the injected object, and
        /// JavascriptInterface makes it reachable from JavaScript.
        /// </summary>
        [JavascriptInterface, Export("invokeAction")]
        public void InvokeAction(string data)
        {
            // Once the renderer has been collected, or its element is null, the call is silently
            // dropped.
            if (reference is null || !reference.TryGetTarget(out var renderer)) return;
            renderer.Element?.HandleScriptReceived(data);
        }
    }
}
