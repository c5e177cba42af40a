/*
 * Tints the native image of a ColoredImage with the element's Color. The tint is applied when an
 * element is attached and the native view exists, and again each time the Color property changes.
 */
using Android.Content;
using Android.Content.Res;
using AndroidX.Core.Widget;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(RentaNia.ExtendedControls.ColoredImage), typeof(RentaNia.Droid.ExtendedControls.ColoredImageRenderer))]
namespace RentaNia.Droid.ExtendedControls
{
    public class ColoredImageRenderer : ImageRenderer
    {
        public ColoredImageRenderer(Context context) : base(context)
        {

        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // The cast assumes the element is a ColoredImage, the only type this renderer is
            // exported for.
            if (Element != null && Control != null)
            {
                RentaNia.ExtendedControls.ColoredImage element = (RentaNia.ExtendedControls.ColoredImage)Element;
                // Other property changes leave the tint unchanged.
                if (e.PropertyName == RentaNia.ExtendedControls.ColoredImage.ColorProperty.PropertyName)
                {
                    SetNewIconColor(element.Color);
                }
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
        {
            base.OnElementChanged(e);
            // Applies the starting color as soon as both the element and the native view exist.
            if (Element != null && Control != null)
            {
                RentaNia.ExtendedControls.ColoredImage element = (RentaNia.ExtendedControls.ColoredImage)Element;
                SetNewIconColor(element.Color);
            }
        }

        private void SetNewIconColor(Color color)
        {
            // A single-color state list tints the image the same way in every view state;
            // ImageViewCompat sets the tint through AndroidX.
            ImageViewCompat.SetImageTintList(Control, ColorStateList.ValueOf(color.ToAndroid()));
        }
    }
}
