/*
 * Connects the shared AnimatedProgressBar to the native Android progress bar. BarTintColor becomes
 * the tint of the bar's background track, and ScaleHeight becomes a vertical scale factor. Both
 * are applied when an element is attached and the native control exists, and each one is applied
 * again when its bindable property changes.
 */
using System.ComponentModel;
using Xamarin.Forms.Platform.Android;
using RentaNia.Droid.ExtendedControls;

[assembly: Xamarin.Forms.ExportRenderer(typeof(RentaNia.ExtendedControls.AnimatedProgressBar), typeof(AnimatedProgressBarRenderer))]
namespace RentaNia.Droid.ExtendedControls
{
    public class AnimatedProgressBarRenderer : ProgressBarRenderer
    {
        public AnimatedProgressBarRenderer(Android.Content.Context context) : base(context)
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.ProgressBar> e)
        {
            base.OnElementChanged(e);

            // Both values are applied only when a new element arrives and the native control
            // already exists; otherwise they wait for a later property change.
            if (e.NewElement != null)
            {
                if (Control != null )
                {
                    UpdateBarColor();
                    UpdateScaleHeight();
                }
            }
        }

        /// <summary>
        /// Gets called when the progress bar UI has to be updated with a new value, or a new color
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Each property is handled on its own, so a color change does not rescale the bar, and
            // the reverse holds too.
            if (e.PropertyName == RentaNia.ExtendedControls.AnimatedProgressBar.BarTintColorProperty.PropertyName)
            {
                UpdateBarColor();
            }

            if (e.PropertyName == RentaNia.ExtendedControls.AnimatedProgressBar.ScaleHeightProperty.PropertyName)
            {
                UpdateScaleHeight();
            }
        }

        private void UpdateScaleHeight()
        {
            // If the element is not an AnimatedProgressBar, neither update changes anything.
            var myView = this.Element as RentaNia.ExtendedControls.AnimatedProgressBar;

            if (myView != null)
            {
                // A ScaleHeight of exactly 0 is treated as 1, so the bar is never scaled to zero
                // height. For example, 3 triples the drawn height and 0.5 halves it.
                this.Control.ScaleY = myView.ScaleHeight.Equals(0) ? 1 : myView.ScaleHeight;
            }
        }

        private void UpdateBarColor()
        {
            var myView = this.Element as RentaNia.ExtendedControls.AnimatedProgressBar;

            if (myView != null)
            {
                // Only the background track tint is set here; the tint of the progress fill is
                // left as it is.
                this.Control.ProgressBackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(myView.BarTintColor.ToAndroid());
            }
        }
    }

}
