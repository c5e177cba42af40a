/*
 * Draws ExtendedButton elements on Android as flat buttons with a colored strip along the bottom.
 * The background is a two-layer drawable. A full layer in the border color sits underneath, and
 * the button's background color sits on top, inset from the bottom by the border height in pixels.
 * OnElementChanged sets this up once. OnElementPropertyChanged rebuilds it when a color property
 * changes and updates line spacing when the height changes. Plain Buttons receive only the base
 * renderer's behavior.
 */
using System.ComponentModel;
using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using RentaNia.Droid.CameraControl;
using RentaNia.ExtendedControls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.AppCompat;
using Color = Android.Graphics.Color;
using Button = Xamarin.Forms.Button;
using ButtonExtendedControl = RentaNia.ExtendedControls.ExtendedButton;

namespace RentaNia.Droid.ExtendedControls
{
    public class ExtendedButtonRenderer : Xamarin.Forms.Platform.Android.AppCompat.ButtonRenderer
    {
        public ExtendedButtonRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);
            if (Control != null && Element != null)
            {
                var customButton = Element as ButtonExtendedControl;

                if (customButton != null)
                {
                    // An empty StateListAnimator removes the default press-elevation animation.
                    // Together with zero elevation, the button stays flat and casts no shadow.
                    Control.StateListAnimator = new StateListAnimator();
                    Control.Elevation = 0f;

                    var buttonBottomBorderHeight = DpToPxHelper.DpToPx(customButton.BottomBorderHeight, this.Context);
                    // Adds the border height, in pixels, as extra spacing between text lines, with
                    // a spacing multiplier of 1.
                    Control.SetLineSpacing(buttonBottomBorderHeight, 1f);
                    SetBottomBorder(customButton.BackgroundColor.ToAndroid(), customButton.BottomBorderColor.ToAndroid(), buttonBottomBorderHeight);
                }
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // A height change updates only the line spacing here. The background's bottom inset is
            // set by SetBottomBorder, which only the color branch below calls.
            if (e.PropertyName == ButtonExtendedControl.BottomBorderHeightProperty.PropertyName && Element!=null)
            {
                var customButton = Element as ButtonExtendedControl;
                if(customButton!=null)
                {
                    var buttonBottomBorderHeight = DpToPxHelper.DpToPx(customButton.BottomBorderHeight, this.Context);
                    Control.SetLineSpacing(buttonBottomBorderHeight, 1f);
                }
            }
            // Any of these three properties causes the full background to be rebuilt, using the
            // current colors and border height.
            if (e.PropertyName == Button.TextColorProperty.PropertyName|| e.PropertyName == Button.BackgroundColorProperty.PropertyName || e.PropertyName == ButtonExtendedControl.BottomBorderColorProperty.PropertyName)
            {
                if (Element != null)
                {
                    var customButton = Element as ButtonExtendedControl;
                    if(customButton!=null)
                    {
                        var buttonBottomBorderHeight = DpToPxHelper.DpToPx(customButton.BottomBorderHeight, this.Context);
                        SetBottomBorder(customButton.BackgroundColor.ToAndroid(), customButton.BottomBorderColor.ToAndroid(), buttonBottomBorderHeight);
                    }
                }
            }
        }

        void SetBottomBorder(Color backgroundColor, Color borderColor, int buttonBottomBorderHeight)
        {
            // Only the bottom inset is non-zero. For example, a 3 px border on a 48 px tall button
            // leaves the background color covering the top 45 px, with the border color showing in
            // the last 3 px.
            LayerDrawable border = GetBorders(backgroundColor, borderColor, 0, 0, 0, buttonBottomBorderHeight);
            Control.SetBackground(border);
        }

        LayerDrawable GetBorders(Color bgColor, Color borderColor, int left, int top, int right, int bottom)
        {
            // Layer 0 is drawn first, so the border color sits underneath. Layer 1, the button
            // color, is drawn over it and is the layer that gets inset.
            ColorDrawable[] borderdrawable = new ColorDrawable[2];
            ColorDrawable borders = new ColorDrawable(borderColor);
            ColorDrawable buttonBgColor = new ColorDrawable(bgColor);
            borderdrawable[0] = borders;
            borderdrawable[1] = buttonBgColor;
            LayerDrawable layerDrawable = new LayerDrawable(borderdrawable);
            layerDrawable.SetLayerInset(1, left, top, right, bottom);
            return layerDrawable;
        }
    }
}
