/*
 * Draws a RoundedCornersLabel on Android with a filled rounded-rectangle background. A new
 * GradientDrawable is built and set as the native view's background when the element is attached,
 * and again whenever CornerRadius or RoundedBackgroundColor changes. For centred labels, the text
 * is then centred with equal left and right padding computed from the measured glyph widths.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using RentaNia.ExtendedControls;
using RentaNia.Droid.ExtendedControls;

[assembly: ExportRenderer(typeof(RoundedCornersLabel), typeof(RoundedCornersLabelRenderer))]
namespace RentaNia.Droid.ExtendedControls
{
    public class RoundedCornersLabelRenderer : LabelRenderer
    {
        GradientDrawable gradientBackground;
        public RoundedCornersLabelRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);

            if (Control != null && Element != null)
            {
                RoundedCornersLabel roundedCornersLabel = (RoundedCornersLabel)Element;
                SetBackgroundColorAndBorderRadius(roundedCornersLabel);

            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (Control != null && Element != null)
            {
                RoundedCornersLabel roundedCornersLabel = (RoundedCornersLabel)Element;

                if (e.PropertyName == RoundedCornersLabel.CornerRadiusProperty.PropertyName ||
                    e.PropertyName == RoundedCornersLabel.RoundedBackgroundColorProperty.PropertyName)
                {
                    SetBackgroundColorAndBorderRadius(roundedCornersLabel);
                }
            }
        }

        void SetBackgroundColorAndBorderRadius(RoundedCornersLabel roundedCornersLabel)
        {
            gradientBackground = new GradientDrawable();
            gradientBackground.SetShape(ShapeType.Rectangle);
            gradientBackground.SetColor(roundedCornersLabel.RoundedBackgroundColor.ToAndroid());
            // The 4-pixel stroke uses the fill color, so the border blends into the background.
            gradientBackground.SetStroke(4, roundedCornersLabel.RoundedBackgroundColor.ToAndroid());
            // CornerRadius is taken in dp, so at a display density of 2 a radius of 8 becomes 16
            // pixels.
            gradientBackground.SetCornerRadius(DpToPixels(this.Context, (Convert.ToSingle(roundedCornersLabel.CornerRadius))));
            this.Control.SetBackground(gradientBackground);

            if (Element.HorizontalTextAlignment == TextAlignment.Center)
            {
                SetPaddingForLabel();
            }
        }
        void SetPaddingForLabel()
        {
            // MeasuredWidth is zero before the view has been measured, and then no padding is set.
            // A change to the text alone does not re-run this method.
            if (!string.IsNullOrEmpty(Control.Text) && Control.MeasuredWidth > 0)
            {
                var width = Control.MeasuredWidth;
                var constraintedSize = new float[Control.Text.Length];
                Control.Paint.GetTextWidths(Control.Text.ToCharArray(), 0, Control.Text.Length, constraintedSize);
                float textWidth = 0;
                foreach (var size in constraintedSize)
                    textWidth += size;
                // Half the free width goes on each side. A 300-pixel view with 120 pixels of text
                // gets 90 pixels on the left and on the right.
                var pad = (width - textWidth) / 2;
                Control.SetPadding(
                    (int)pad,
                    0,
                    (int)pad,
                    0);
            }
        }

        /// <summary>
        /// Converts dp to pixels with the context's display metrics through
        /// TypedValue.ApplyDimension.
        /// </summary>
        public static float DpToPixels(Context context, float valueInDp)
        {
            DisplayMetrics metrics = context.Resources.DisplayMetrics;
            return TypedValue.ApplyDimension(ComplexUnitType.Dip, valueInDp, metrics);
        }
    }
}
