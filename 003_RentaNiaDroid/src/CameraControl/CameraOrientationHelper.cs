/*
 * Converts a display rotation and a portrait or landscape flag into a degree value, using separate
 * tables for the back camera, the legacy-API front camera and the Camera2 front camera. Init must
 * run before either GetDegrees method, or the table lookups hit null dictionaries. The returned
 * degrees are not wrapped into 0 to 359.
 */
using System.Collections.Generic;
using Android.Content.Res;
using Android.Views;

namespace RentaNia.Droid.CameraControl
{
	public class CameraOrientationHelper
	{
        public const int Degrees0 = 0;
        public const int Degrees90 = 90;
        public const int Degrees180 = 180;
        public const int Degrees270 = 270;

	    #region Fields with direct camera orientation

	    private static Dictionary<SurfaceOrientation, int> backCameraOrientations;
        private static Dictionary<SurfaceOrientation, int> frontLegacyCameraOrientations;
        private static Dictionary<SurfaceOrientation, int> frontNewCameraOrientations;

        #endregion

        /// <summary>
        /// Each call builds fresh dictionaries, so calling it again replaces the tables without
        /// duplicate-key errors.
        /// </summary>
        public static void Init()
		{
            backCameraOrientations = new Dictionary<SurfaceOrientation, int>();
			backCameraOrientations.Add(SurfaceOrientation.Rotation0, Degrees90);
			backCameraOrientations.Add(SurfaceOrientation.Rotation90, Degrees0);
			backCameraOrientations.Add(SurfaceOrientation.Rotation180, Degrees270);
			backCameraOrientations.Add(SurfaceOrientation.Rotation270, Degrees180);

			frontLegacyCameraOrientations = new Dictionary<SurfaceOrientation, int>();
			frontLegacyCameraOrientations.Add(SurfaceOrientation.Rotation0, Degrees0);
			frontLegacyCameraOrientations.Add(SurfaceOrientation.Rotation90, Degrees90);
			frontLegacyCameraOrientations.Add(SurfaceOrientation.Rotation180, Degrees180);
			frontLegacyCameraOrientations.Add(SurfaceOrientation.Rotation270, -Degrees90);

            frontNewCameraOrientations = new Dictionary<SurfaceOrientation, int>();
            frontNewCameraOrientations.Add(SurfaceOrientation.Rotation0, Degrees270);
			frontNewCameraOrientations.Add(SurfaceOrientation.Rotation90, Degrees0);
			frontNewCameraOrientations.Add(SurfaceOrientation.Rotation180, Degrees90);
			frontNewCameraOrientations.Add(SurfaceOrientation.Rotation270, Degrees180);
		}

        public static int GetDegreesForLegacyCamera(Orientation cameraOrientation, SurfaceOrientation rotation, int cameraType)
		{
            int degrees = GetCameraOrientationDegrees(cameraOrientation);		    
            // Only 0 selects the back camera table, and any other camera type uses the front
            // table.
            if (cameraType == 0)
            {
                // Landscape adds 180 to the table value. At Rotation180 that gives 180 + 270 =
                // 450, which is returned unnormalised.
                return degrees + backCameraOrientations[rotation];
            }
            else
            {
                // Mirrors the front-camera sum. Portrait at Rotation0 gives 360 - (0 + 0 + 90) =
                // 270, and Portrait at Rotation270 gives 360 - (0 - 90 + 90) = 360.
                return 360 - (degrees + frontLegacyCameraOrientations[rotation] + Degrees90);
            }
		}

        public static int GetDegreesForCamera2(Orientation cameraOrientation, SurfaceOrientation rotation, int cameraType)
	    {
            int degrees = GetCameraOrientationDegrees(cameraOrientation);		    
            if (cameraType == 0)
            {
                return degrees + backCameraOrientations[rotation];
            }
            else
            {
                return degrees + frontNewCameraOrientations[rotation];
            }
        }

	    /// <summary>
	    /// Swaps 90 and 270 and returns 0 and 180 unchanged.
	    /// </summary>
	    public static SurfaceOrientation GetReverseSurfaceOrientation(SurfaceOrientation currentRotation)
	    {
	        if (currentRotation == SurfaceOrientation.Rotation270)
	        {
	            currentRotation = SurfaceOrientation.Rotation90;
	        }
	        else if (currentRotation == SurfaceOrientation.Rotation90)
	        {
	            currentRotation = SurfaceOrientation.Rotation270;
            }
	        return currentRotation;
        }

        private static int GetCameraOrientationDegrees(Orientation cameraOrientation)
        {
            // Every value except Portrait, including Landscape and Undefined, yields 180.
            return cameraOrientation != Orientation.Portrait ? Degrees180 : Degrees0;
        }
    }
}
