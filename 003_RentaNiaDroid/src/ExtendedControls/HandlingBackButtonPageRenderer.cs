/*
 * Navigation page renderer that hooks into the toolbar when the toolbar is added. It styles each
 * title text view with a bundled font and size. When the current activity is MainActivity, it also
 * sends navigation-icon clicks to that activity and swaps an existing navigation icon for
 * ic_arrow_back on every layout pass.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Plugin.CurrentActivity;
using Xamarin.Forms.Platform.Android.AppCompat;
using Resource = RentaNia.Droid.Resource;

namespace RentaNia.Droid.ExtendedControls
{
    public class HandlingBackButtonPageRenderer : NavigationPageRenderer
    {
        /// <summary>
        /// Font file name, loaded from the app's assets.
        /// </summary>
        private const string FontName = "EltezaBold.ttf";
        private const int FontSize = 20;

        public HandlingBackButtonPageRenderer(Context context) : base(context) { }

        public override void OnViewAdded(global::Android.Views.View child)
        {
            base.OnViewAdded(child);
            if (child is AndroidX.AppCompat.Widget.Toolbar toolbar)
            {
                // The handlers are attached every time a Toolbar child is added to this renderer.
                toolbar.ChildViewAdded += Toolbar_ChildViewAdded;
                if (CrossCurrentActivity.Current.Activity is MainActivity activity)
                {
                    toolbar.NavigationClick += activity.Toolbar_NavigationClick;
                }
            }
        }

        private void Toolbar_ChildViewAdded(object sender, ViewGroup.ChildViewAddedEventArgs e)
        {
            if (e.Child is AppCompatTextView textView)
            {
                // The TextSize setter uses scaled pixel units, so the size of 20 follows the
                // user's font scale.
                textView.TextSize = FontSize;
                // The typeface is loaded from assets again for each text view that is added.
                var font = Typeface.CreateFromAsset(this.Resources.Assets, FontName);
                textView.SetTypeface(font, global::Android.Graphics.TypefaceStyle.Normal);
            }
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);

            if (CrossCurrentActivity.Current.Activity is MainActivity activity)
            {
                var toolbar = activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
                // The icon is replaced only when one is already shown, so pages without a
                // navigation icon do not gain one.
                if (toolbar?.NavigationIcon != null)
                {
                    toolbar.NavigationIcon = AndroidX.Core.Content.ContextCompat.GetDrawable(activity, Resource.Drawable.ic_arrow_back);
                }
            }
        }

        protected override void OnAttachedToWindow()
        {
            // Without an element, the base attach is skipped.
            if (Element == null)
            {
                return;
            }
            base.OnAttachedToWindow();
        }
    }
}
