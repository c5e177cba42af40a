using System;
using Android.Graphics;
using Android.Hardware.Camera2.Params;

namespace RentaNia.Droid.CameraControl
{
    public static class FocusHelper
    {
        /// <summary>
        /// Maps a tap on the portrait preview onto the landscape sensor's active array: the tap's
        /// y along the view's height gives the sensor's x, its x along the width the sensor's y.
        /// The area is FocusAreaSize square around that point, its start edges kept at 0 or more.
        /// </summary>
        public static MeteringRectangle GetCamera2FocusArea(Rect arraySize, int viewHeight, int viewWidth, float x, float y)
        {
            var sensorX = (int)(y / viewHeight * arraySize.Width());
            var sensorY = (int)(x / viewWidth * arraySize.Height());
            var half = CameraConstants.FocusAreaSize / 2;

            return new MeteringRectangle(
                Math.Max(sensorX - half, 0),
                Math.Max(sensorY - half, 0),
                CameraConstants.FocusAreaSize,
                CameraConstants.FocusAreaSize,
                CameraConstants.FocusAreaWeight);
        }
    }
}
