/*
 * Turns pinch gestures into single zoom-in or zoom-out steps on the assigned camera service, and
 * does nothing while no service is set.
 */
using System;
using Android.Views;

namespace RentaNia.Droid.CameraControl
{
    public class CameraScaleGestureListener : ScaleGestureDetector.SimpleOnScaleGestureListener
    {
        public ICameraService CameraService { set; get; }

        public override bool OnScale(ScaleGestureDetector detector)
        {
            if (detector.IsInProgress && detector.ScaleFactor != 1)
            {
                float currentSpan = detector.CurrentSpan;
                float previousSpan = detector.PreviousSpan;
                // Skips the step when the finger spread changed by 5 pixels or less, which filters
                // out jitter.
                if (Math.Abs(currentSpan - previousSpan) > CameraConstants.MinSpanDifference)
                {
                    bool isZoomIn = detector.ScaleFactor > 1;
                    CameraService?.HandleZoom(isZoomIn);
                }
            }

            // Returning true marks the event handled, so the detector measures the next step from
            // the current span.
            return true;
        }
    }
}
