/*
 * Reports whether the device declares the camera flash system feature, using the current activity
 * plugin's application context.
 */
using CrossCutting.Interfaces;
using Plugin.CurrentActivity;

namespace RentaNia.Droid.Helpers
{
    public class FlashLightDetectHelper : IFlashLightDetectHelper
    {
        public bool HasFlashLight
        {
            get { return CrossCurrentActivity.Current.AppContext.PackageManager.HasSystemFeature("android.hardware.camera.flash"); }
        }
    }
}
