/*
 * Chooses the Camera2-based or the legacy camera service for a given camera id. Camera2 is chosen
 * unless the camera's characteristics cannot be read, its hardware level is 2 (legacy in the
 * Camera2 API), or the query throws. Failures are logged and sent to metrics only when those
 * services are registered in the MvvmCross container.
 */
using System;
using Android.App;
using Android.Content;
using Android.Hardware.Camera2;
using RentaNia.Droid.CameraControl.Camera2Api;
using RentaNia.Droid.CameraControl.LegacyCamera;
using Elteza.Metrics.Common;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Logging;

namespace RentaNia.Droid.CameraControl
{
	public static class CameraServiceFactory
    {
        private const string CameraServiceFactoryName = "CameraServiceFactory";

		public static ICameraService GetCameraService(Activity activity, AutoFitTextureView textureView, 
            IMvxCommand<string> takeImageCommand, IMvxAsyncCommand closePageCommand, int cameraType)
        {
            // The two service constructors take cameraType and closePageCommand in different
            // argument positions.
            if (IsCamera2ApiSupported(activity, cameraType))
            {
                return new Camera2ApiService(textureView, takeImageCommand, activity,
                    closePageCommand, cameraType);
            }

            return new LegacyCameraService(textureView, takeImageCommand, activity, 
                cameraType, closePageCommand);
        }

        private static bool IsCamera2ApiSupported(Activity activity, int cameraType)
        {
            try
            {
                // The integer camera type is used directly as the Camera2 camera id string. A
                // missing camera manager leaves this null, and an unknown id throws into the catch
                // below.
                var characteristics = (activity.GetSystemService("camera") as Android.Hardware.Camera2.CameraManager)?
                    .GetCameraCharacteristics(cameraType.ToString());
                if (characteristics == null)
                {
                    return false;
                }

                var hardwareLevelPropertyKey = characteristics?.Get(CameraCharacteristics.InfoSupportedHardwareLevel);
                var hardwareLevel = (int) hardwareLevelPropertyKey;
                // Logging is optional, so it is skipped when no IMvxLog is registered.
                if (Mvx.IoCProvider.CanResolve<IMvxLog>())
                {
                    Mvx.IoCProvider.Resolve<IMvxLog>().Info($"{CameraServiceFactoryName} Info Supported Hardware Level {(InfoSupportedHardwareLevel)hardwareLevel}");
                }
                // Levels other than 2, such as limited or full, take the Camera2 path.
                return hardwareLevel != 2;
            }
            catch (Exception e)
            {
                // Every failure falls back to the legacy API, so the camera screen still gets a
                // service.
                if (Mvx.IoCProvider.CanResolve<IMvxLog>())
                {
                    Mvx.IoCProvider.Resolve<IMvxLog>().ErrorException($"{CameraServiceFactoryName} Failed define camera API", e);
                }
                if (Mvx.IoCProvider.CanResolve<IMetrics>())
                {
                    Mvx.IoCProvider.Resolve<IMetrics>().TrackError("Failed to get camera api level", null, e);
                }
                return false;
            }
        }
    }
}
