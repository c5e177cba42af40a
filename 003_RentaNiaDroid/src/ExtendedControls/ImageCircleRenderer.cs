/*
 * Renders every Xamarin.Forms Image on Android clipped to a circle. DrawChild clips the canvas to
 * a circle centred in the view and lets the base renderer draw inside that clip. It then restores
 * the canvas and strokes a one-pixel transparent outline on the same circle before disposing the
 * native path and paint.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;
using RentaNia.Droid.ExtendedControls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Image), typeof(ImageCircleRenderer))]
namespace RentaNia.Droid.ExtendedControls
{
    public class ImageCircleRenderer : ImageRenderer
    {
        public ImageCircleRenderer(Context context) : base(context)
        { }

        protected override bool DrawChild(Canvas canvas, Android.Views.View child, long drawingTime)
        {
            var shorterDimension = Math.Min(Width, Height);
            var circleRadius = shorterDimension / 2;

            var strokeWidth = 10;
            // The radius shrinks by half the 10-unit stroke width. A 200 by 120 view gives 120 / 2
            // - 5 = 55, centred at (100, 60).
            circleRadius -= (strokeWidth / 2);

            //Circle outline
            var path = new Path();
            path.AddCircle(
                (float)(Width / 2),
                (float)(Height / 2),
                circleRadius,
                Path.Direction.Ccw);

            // Save and Restore bracket the clip, so the circle limits only the child's drawing and
            // not later drawing on this canvas.
            canvas.Save();
            canvas.ClipPath(path);

            var result = base.DrawChild(canvas, child, drawingTime);

            canvas.Restore();

            //Circle outline
            path = new Path();
            path.AddCircle(
                (float)(Width / 2),
                (float)(Height / 2),
                circleRadius,
                Path.Direction.Ccw);

            var paint = new Paint
            {
                AntiAlias = true,
                StrokeWidth = 1f
            };

            paint.SetStyle(Paint.Style.Stroke);
            paint.Color = Xamarin.Forms.Color.Transparent.ToAndroid();
            canvas.DrawPath(path, paint);
            paint.Dispose();
            path.Dispose();
            return result;
        }
    }
}
