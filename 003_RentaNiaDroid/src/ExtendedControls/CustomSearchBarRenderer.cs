using Android.Content;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using RentaNia.Droid.ExtendedControls;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Content.Res;

[assembly: ExportRenderer(typeof(RentaNia.ExtendedControls.CustomSearchBar), typeof(CustomSearchBarRenderer))]
namespace RentaNia.Droid.ExtendedControls
{
	public class CustomSearchBarRenderer : SearchBarRenderer
    {
        public CustomSearchBarRenderer(Context context) : base(context)
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<SearchBar> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null && Control != null)
            {
                // Remove background
                var plateId = Resources.GetIdentifier("android:id/search_plate", null, null);
                Control.FindViewById(plateId).SetBackgroundColor(Android.Graphics.Color.Transparent);

                // Change search icon
                var searchId = Context.Resources.GetIdentifier("android:id/search_mag_icon", null, null);
                var searchIcon = Control.FindViewById(searchId) as ImageView;
                searchIcon.SetImageResource(Resource.Drawable.magnifier_small_gray);

                // Change close icon
                var closeId = Control.Resources.GetIdentifier("android:id/search_close_btn", null, null);
                var closeIcon = Control.FindViewById(closeId) as ImageView;
                closeIcon.SetImageResource(Resource.Drawable.x_black);

                AddBorder();
            }
        }

        private void AddBorder()
        {
            var searchBar = this.Element as RentaNia.ExtendedControls.CustomSearchBar;

            if (searchBar != null)
            {
                // create a GradientDrawable - a shape than can have
                // fill, gradient, stroke and corner radius properties 
                var border = new GradientDrawable();
                // A radius of 0 gives square corners.
                border.SetCornerRadius(0);

                // define a list of the ::states:: to which
                // colours in the array below will apply
                int[][] states = {new int[] {
                                     Android.
                                      Resource.
                                       Attribute.
                                        StateEnabled
                                     }, new int[] {
                                      -Android.
                                       Resource.
                                        Attribute.
                                         StateEnabled
                                      }};

                // define an array of colours to be applied
                // to the border, where the colour at each
                // array index coresponds to the state at the
                // same index above
                int[] colors = { searchBar.BorderColor.ToAndroid(), searchBar.BorderColor.ToAndroid() };

                // finally, a ColorStateList, which "maps" the colours
                // to states and which we set as the border stroke
                ColorStateList list = new ColorStateList(states, colors);
                // 2 dp stroke converted to pixels, for example 6 px at density 3.
                border.SetStroke((int)Context.ToPixels(2), list);
                Control.SetBackground(border);
            }
        }
    }

}
