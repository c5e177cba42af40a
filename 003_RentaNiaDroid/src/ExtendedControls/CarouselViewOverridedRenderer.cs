/*
 * Renders Xamarin.Forms.CarouselView with the CarouselView.FormsPlugin Android renderer. It also
 * forces the parent Grid to lay out again when the view is attached without a native control, and
 * on each width or height change once a native control exists.
 */
using Android.Content;
using CarouselView.FormsPlugin.Android;
using RentaNia.Droid.ExtendedControls;
using System.ComponentModel;
using Xamarin.Forms;

[assembly: ExportRenderer(typeof(Xamarin.Forms.CarouselView), typeof(CarouselViewOverridedRenderer))]
namespace RentaNia.Droid.ExtendedControls
{
    /// <summary>
    /// Xamarin.Forms.CarouselView override renderer
    /// </summary>
    public class CarouselViewOverridedRenderer : CarouselViewRenderer
    {
        public CarouselViewOverridedRenderer(Context context) : base(context)
        {

        }

        /// <summary>
        /// If no native control exists when the view is attached to the window, the parent Grid is
        /// forced to lay out again. Nothing happens if the parent is not a Grid.
        /// </summary>
        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            if (this.Control == null)
            {
                var grid = this.Element.Parent as Grid;
                grid?.ForceLayout();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Size changes make the parent Grid lay out again only once the native control exists;
            // other properties go straight to the base handler.
            if (e.PropertyName == VisualElement.HeightProperty.PropertyName ||
                e.PropertyName == VisualElement.WidthProperty.PropertyName)
            {
                if (this.Control != null)
                {
                    var grid = this.Element.Parent as Grid;
                    grid?.ForceLayout();
                }
            }
            // The base handler runs after the forced layout, for every property.
            base.OnElementPropertyChanged(sender, e);
        }
    }
}
