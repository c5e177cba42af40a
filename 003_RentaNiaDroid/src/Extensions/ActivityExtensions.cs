/*
 * Gives activities an extension that lets tablets follow the device sensor in every rotation,
 * leaving the requested orientation untouched on other idioms.
 */
using Android.App;
using Android.Content.PM;
using Xamarin.Essentials;

namespace RentaNia.Droid.Extensions
{
    public static class ActivityExtensions
    {
        public static void TurnOnFullSensorOrientationMode(this Activity activity)
        {
            // rotation issues on mobile device solution
            if (DeviceInfo.Idiom == DeviceIdiom.Tablet)
                activity.RequestedOrientation = ScreenOrientation.FullSensor;
        }
    }
}
