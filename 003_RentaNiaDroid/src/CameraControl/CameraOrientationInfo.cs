/*
 * Carries a snapped display rotation and its derived portrait or landscape value as the payload of
 * CameraOrientationChanged.
 */
using Android.Content.Res;
using Android.Views;

namespace RentaNia.Droid.CameraControl
{
	public class CameraOrientationInfo
	{
        public CameraOrientationInfo(SurfaceOrientation rotation, Orientation orientation)
		{
			Rotation = rotation;
			Orientation = orientation;
		}

		public SurfaceOrientation Rotation { set; get; }
		public Orientation Orientation { set; get; }
    }
}
