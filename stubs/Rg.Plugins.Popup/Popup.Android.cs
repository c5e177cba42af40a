// Stands in for Rg.Plugins.Popup's Android part: Init gives the popup stack the activity's window, where each pushed popup's renderer
// (made by Forms' Android platform) is added over the app's content, and removed and disposed when the popup goes.
using System.Collections.Generic;
using Android.Views;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms.Platform.Android;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        public static void Init(Android.Content.Context context, Android.OS.Bundle bundle)
            => PopupNavigationImpl.Platform = new AndroidPopupPlatform((Android.App.Activity)context);

        private sealed class AndroidPopupPlatform : IPopupPlatform
        {
            private readonly Android.App.Activity activity;
            private readonly Dictionary<PopupPage, IVisualElementRenderer> renderers = new Dictionary<PopupPage, IVisualElementRenderer>();

            public AndroidPopupPlatform(Android.App.Activity activity) => this.activity = activity;

            public void Add(PopupPage page)
            {
                lock (renderers)
                {
                    var renderer = Platform.CreateRendererWithContext(page, activity);
                    renderers[page] = renderer;
                    ((ViewGroup)activity.Window.DecorView).AddView(renderer.View);
                }
            }

            public void Remove(PopupPage page)
            {
                lock (renderers)
                {
                    if (!renderers.Remove(page, out var renderer))
                        return;
                    (renderer.View.Parent as ViewGroup)?.RemoveView(renderer.View);
                    renderer.Dispose();
                }
            }
        }
    }
}
