// Stands in for Xamarin.AndroidX (AppCompat, Core, SwipeRefreshLayout): the activity base, toolbar, tinting and compat helpers.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.App
{
    /// <summary>
    /// Adds nothing to Activity here; AndroidX's AppCompatActivity adds the support action bar and
    /// AppCompat theming.
    /// </summary>
    public class AppCompatActivity : Android.App.Activity
    {
    }
}

namespace AndroidX.AppCompat.Widget
{
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context)
        {
        }

        public Drawable NavigationIcon { get; set; }

        public event EventHandler<NavigationClickEventArgs> NavigationClick;

        public void PerformNavigationClick() => NavigationClick?.Invoke(this, new NavigationClickEventArgs(this));

        public class NavigationClickEventArgs : EventArgs
        {
            public NavigationClickEventArgs(View view) => View = view;

            public View View { get; }
        }
    }

    public class AppCompatTextView : TextView
    {
        public AppCompatTextView(Context context) : base(context)
        {
        }
    }

    public class AppCompatButton : Button
    {
        public AppCompatButton(Context context) : base(context)
        {
        }
    }

    public class AppCompatEditText : EditText, AndroidX.Core.View.ITintableBackgroundView
    {
        public AppCompatEditText(Context context) : base(context)
        {
        }

        public ColorStateList SupportBackgroundTintList { get; set; }
    }
}

namespace AndroidX.Core.Content
{
    // No compiled resources here: a colour id is transparent and a drawable id an icon of unknown size.
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id) => 0;

        /// <summary>
        /// Id 0 gives null here, and any other id a drawable; AndroidX throws
        /// Resources.NotFoundException for an id that is not a resource.
        /// </summary>
        public static Drawable GetDrawable(Context context, int id) => id == 0 ? null : new ResourceDrawable(id, -1, -1);
    }
}

namespace AndroidX.Core.View
{
    public interface ITintableBackgroundView : Android.Runtime.IJavaObject
    {
        ColorStateList SupportBackgroundTintList { get; set; }
    }
}

namespace AndroidX.Core.Widget
{
    public static class ImageViewCompat
    {
        public static void SetImageTintList(ImageView view, ColorStateList tintList) => view.ImageTintList = tintList;
    }
}

namespace AndroidX.Core.Text
{
    // Only the namespace is named by the code (a using); nothing in it is called.
    internal static class TextNamespace
    {
    }
}

namespace AndroidX.SwipeRefreshLayout.Widget
{
    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : base(context)
        {
        }

        public int[] ColorSchemeColors { get; private set; } = Array.Empty<int>();

        public void SetColorSchemeColors(params int[] colors) => ColorSchemeColors = colors;

        public interface IOnRefreshListener : Android.Runtime.IJavaObject
        {
            void OnRefresh();
        }
    }
}
