/*
 * Snaps raw sensor angles to one of four display rotations and raises CameraOrientationChanged
 * only when the snapped rotation changes. Readings within 30 degrees of 0, 90, 180 or 270 snap to
 * that rotation, while readings in the gaps between them snap to nothing. ReportOrientationChanged
 * pairs each new rotation with a portrait or landscape value. That value is derived from the
 * device's natural orientation, which is worked out once from the activity's current rotation and
 * configuration and then cached.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Views;

namespace RentaNia.Droid.CameraControl
{
	public class CameraOrientationEventListener : OrientationEventListener
	{
		private Activity activity;
		/// <summary>
		/// Starts at -1, so the first reading that snaps to a rotation is always reported.
		/// </summary>
		private int prevOrientation = -1;
        /// <summary>
        /// Undefined means the natural orientation has not been computed yet.
        /// </summary>
        private Orientation defaultScreenOrientation = Android.Content.Res.Orientation.Undefined;
        private object keyLock = new object();

		public event EventHandler<CameraOrientationInfo> CameraOrientationChanged;

        /// <summary>
        /// The activity is kept because its window manager and configuration are read later to find
        /// the natural orientation.
        /// </summary>
        public CameraOrientationEventListener(Activity activity) : base(activity)
		{
			this.activity = activity;
		}

		public CameraOrientationEventListener(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public override void OnOrientationChanged(int orientation)
		{
			int roundOrientation = -1;

			// An unknown reading of -1 also lands in this branch because -1 is below 30, so the
			// check below is what filters it out.
			if (orientation >= 330 || orientation < 30)
            {
                roundOrientation = (int)SurfaceOrientation.Rotation0;
			}
            else if (orientation >= 60 && orientation < 120)
            {
                roundOrientation = (int)SurfaceOrientation.Rotation90;
            }
            else if (orientation >= 150 && orientation < 210)
            {
                roundOrientation = (int)SurfaceOrientation.Rotation180;
            }
            else if (orientation >= 240 && orientation < 300)
            {
                roundOrientation = (int)SurfaceOrientation.Rotation270;
            }

            if (prevOrientation != roundOrientation && orientation != -1)
            {
                prevOrientation = roundOrientation;
                // A gap reading such as 45 stores -1 without reporting, so returning to the same
                // rotation afterwards is reported again.
                if (roundOrientation != -1)
                {
                    ReportOrientationChanged((SurfaceOrientation) roundOrientation);
                }
            }
		}

        private void ReportOrientationChanged(SurfaceOrientation currentOrientation)
        {
            var defaultDeviceScreenOrientation = GetDeviceDefaultOrientation();

            var alternativeOrientation = defaultDeviceScreenOrientation == Android.Content.Res.Orientation.Landscape ?
                Android.Content.Res.Orientation.Portrait : Android.Content.Res.Orientation.Landscape;
            
            Orientation result = Android.Content.Res.Orientation.Undefined;
            // Upright or upside-down rotations share the natural orientation. For example, on a
            // natural-portrait phone, Rotation90 gives Landscape.
            if (currentOrientation == SurfaceOrientation.Rotation0 || currentOrientation == SurfaceOrientation.Rotation180)
            {
                result = defaultDeviceScreenOrientation;
            }
            else
            {
                result = alternativeOrientation;
            }

            CameraOrientationInfo info = new CameraOrientationInfo(currentOrientation, result);
            CameraOrientationChanged?.Invoke(this, info);
        }

        private Orientation GetDeviceDefaultOrientation()
        {
            // Undefined doubles as the not-yet-computed marker, so later calls return the cached
            // value without querying the activity.
            if (defaultScreenOrientation == Android.Content.Res.Orientation.Undefined)
            {
                lock (keyLock)
                {
                    defaultScreenOrientation = InitDeviceDefaultOrientation();
                }
            }
            return defaultScreenOrientation;
        }

        private Orientation InitDeviceDefaultOrientation()
        {
            IWindowManager windowManager = activity.WindowManager;
            Configuration config = activity.Resources.Configuration;
            SurfaceOrientation rotation = windowManager.DefaultDisplay.Rotation;
            bool isScreenLandscape = config.Orientation == Android.Content.Res.Orientation.Landscape;
            bool isSpecial = rotation == SurfaceOrientation.Rotation0
                    || rotation == SurfaceOrientation.Rotation180;
            Orientation result = Android.Content.Res.Orientation.Undefined;
            // If the screen reads landscape at rotation 0 or 180, or portrait at rotation 90 or
            // 270, the device is naturally landscape. A tablet held at Rotation90 that shows
            // portrait is one such case.
            if ((isSpecial && isScreenLandscape) || (!isSpecial && !isScreenLandscape))
            {
                result = Android.Content.Res.Orientation.Landscape;
            }
            else
            {
                result = Android.Content.Res.Orientation.Portrait;
            }
            return result;
        }
    }
}
