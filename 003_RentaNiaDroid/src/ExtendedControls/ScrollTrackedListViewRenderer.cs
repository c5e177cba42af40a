/*
 * Android renderer for ScrollTrackedListView that sets IsScrolled to true when scrolling moves a
 * different row to the top, and back to false once the list comes to rest. Because only the first
 * visible row index is compared, small scrolls that leave the same row on top do not set the flag.
 */
using Android.Content;
using Android.Widget;
using RentaNia.Droid.ExtendedControls;
using RentaNia.ExtendedControls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer (typeof(ScrollTrackedListView), typeof(ScrollTrackedListViewRenderer))]

namespace RentaNia.Droid.ExtendedControls
{
    public class ScrollTrackedListViewRenderer : ListViewRenderer
    {
        /// <summary>
        /// Starts at 0, so scroll callbacks that keep row 0 on top never set IsScrolled.
        /// </summary>
        private int prevFirstVisibleElement;

        public ScrollTrackedListViewRenderer(Context context) : base(context)
        { }
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.ListView> eventArgs)
        {
            base.OnElementChanged(eventArgs);
            if (Control != null)
            {
                // Handlers are attached whenever the element changes while a native control
                // exists.
                Control.Scroll += Control_Scroll;
                Control.ScrollStateChanged += Control_ScrollStateChanged;
            }
        }

        private void Control_ScrollStateChanged(object sender, AbsListView.ScrollStateChangedEventArgs eventArgs)
        {
            ScrollTrackedListView list = Element as ScrollTrackedListView;
            if (eventArgs.ScrollState == ScrollState.Idle && list != null)
            {
                list.IsScrolled = false;
            }
        }

        private void Control_Scroll(object sender, AbsListView.ScrollEventArgs eventArgs)
        {
            ScrollTrackedListView list = Element as ScrollTrackedListView;
            // Scroll callbacks fire repeatedly during one gesture. The index check means
            // IsScrolled is written only when the top row changes.
            if (eventArgs.FirstVisibleItem != prevFirstVisibleElement && list != null)
            {
                prevFirstVisibleElement = eventArgs.FirstVisibleItem;
                list.IsScrolled = true;
            }
        }
    }
}
