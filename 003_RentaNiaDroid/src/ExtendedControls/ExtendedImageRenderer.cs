/*
 * Adds nothing to Xamarin.Forms' fast ImageRenderer; it only passes the context to the base
 * constructor, so images draw exactly as the base renderer draws them.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using RentaNia.Droid.ExtendedControls;
using RentaNia.ExtendedControls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.FastRenderers;

namespace RentaNia.Droid.ExtendedControls
{
    public class ExtendedImageRenderer : Xamarin.Forms.Platform.Android.FastRenderers.ImageRenderer
    {
        public ExtendedImageRenderer(Context context) : base(context)
        {

        }
    }
}
