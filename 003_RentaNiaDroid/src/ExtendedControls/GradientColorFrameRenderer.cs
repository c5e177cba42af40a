/*
 * Paints a vertical gradient behind a GradientColorFrame's contents. The gradient runs from the
 * start color at the top to the end color at the bottom.
 */
using Android.Content;
using Android.Graphics;
using RentaNia.ExtendedControls;
using RentaNia.Droid.ExtendedControls;
using Xamarin.Forms.Platform.Android;

namespace RentaNia.Droid.ExtendedControls
{
	public class GradientColorFrameRenderer : VisualElementRenderer<GradientColorFrame>
	{
		public GradientColorFrameRenderer(Context context) : base(context)
		{
		}

		protected override void DispatchDraw(Canvas canvas)
		{
			// The gradient runs from y = 0 to the view's Height. Mirror tiling reflects the colors
			// past either end.
			var linearGradientVertical = new LinearGradient(0, 0, 0, Height,
				Element.StartBackgroundColor.ToAndroid(),
				Element.EndBackgroundColor.ToAndroid(),
				Shader.TileMode.Mirror);

			var paintVertical = new Paint
			{
				Dither = true
			};

			paintVertical.SetShader(linearGradientVertical);
			canvas.DrawPaint(paintVertical);
			// The gradient is painted before base.DispatchDraw so that the child views are drawn
			// over it.
			base.DispatchDraw(canvas);
		}
	}
}
