/*
 * Android ListView renderer that guards window attach and detach. Both steps are skipped when no
 * element is set, and any failure while detaching is ignored.
 */
using System;
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace RentaNia.Droid.ExtendedControls
{
    public class ExtendedListViewRenderer : ListViewRenderer
    {
        public ExtendedListViewRenderer(Context context) : base(context)
        {

        }

        protected override void OnAttachedToWindow()
        {
            // Without an element, the base attach is never called.
            if (Element == null)
            {
                return;
            }
            base.OnAttachedToWindow();
        }

        protected override void OnDetachedFromWindow()
        {
            if (Element == null)
            {
                return;
            }
            // Any exception thrown by the base detach is caught and discarded, so detaching
            // continues.
            try
            {
                base.OnDetachedFromWindow();
            }
            catch (Exception)
            {
            }
        }
    }
}
