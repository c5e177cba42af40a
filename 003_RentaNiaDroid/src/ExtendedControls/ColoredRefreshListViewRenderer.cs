/*
 * Sets up a ColoredRefreshListView on Android. It makes the list's row selector transparent and
 * colors the pull-to-refresh spinner of the SwipeRefreshLayout that wraps the list with the
 * element's AndroidRefreshColor.
 */
using System;
using Android.Content;
using Android.Graphics;
using RentaNia.Droid.ExtendedControls;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(RentaNia.ExtendedControls.ColoredRefreshListView), typeof(ColoredRefreshListViewRenderer))]
namespace RentaNia.Droid.ExtendedControls
{
    public class ColoredRefreshListViewRenderer : ExtendedListViewRenderer
    {
        public ColoredRefreshListViewRenderer(Context context) : base(context)
        {

        }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.ListView> e)
        {
            base.OnElementChanged(e);

            try
            {
                // A transparent selector removes the native highlight drawn behind tapped rows.
                this.Control?.SetSelector(Android.Resource.Color.Transparent);

                //SwipeRefreshLayout android id = swipe_refresh_layout
                var refreshLayout = this.Control?.Parent as AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout;
                var myView = this.Element as RentaNia.ExtendedControls.ColoredRefreshListView;

                if (myView != null)
                {
                    // If AndroidRefreshColor is Default, the theme's colorAccent is used instead.
                    var colorAccent = myView.AndroidRefreshColor.ToAndroid(Android.Resource.Attribute.ColorAccent, Context);
                    // If the list's parent is not a SwipeRefreshLayout, no color is set; any
                    // exception in this block is swallowed and the list renders as usual.
                    refreshLayout?.SetColorSchemeColors((int)colorAccent);
                }
            }
            catch (Exception)
            {
            }
        }
    }

}
