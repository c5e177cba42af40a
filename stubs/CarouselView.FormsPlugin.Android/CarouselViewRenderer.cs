// Stands in for CarouselView.FormsPlugin.Android's CarouselViewRenderer: the renderer base (no native pager here) and Init.
using Android.Content;
using CarouselView.FormsPlugin.Abstractions;
using Xamarin.Forms.Platform.Android;

namespace CarouselView.FormsPlugin.Android
{
    public class CarouselViewRenderer : ViewRenderer<CarouselViewControl, global::Android.Views.View>
    {
        public CarouselViewRenderer(Context context) : base(context)
        {
        }

        public static void Init()
        {
        }
    }
}
