/*
 * Opens the system app-details settings screen for this package, addressed by a "package:" URI;
 * NewTask is needed because the intent starts from the application context, not from an activity.
 */
using Android.App;
using Android.Content;
using Android.Net;
using CrossCutting.Interfaces;

namespace RentaNia.Droid.Helpers
{
    public class DeviceSettingsOpener : IDeviceSettingsOpener
    {
        public void OpenApplicationSettings()
        {
            Intent intent = new Intent(global::Android.Provider.Settings.ActionApplicationDetailsSettings);
            intent.SetData(Uri.Parse("package:" + Application.Context.PackageName));
            intent.AddFlags(ActivityFlags.NewTask);
            Application.Context.StartActivity(intent);
        }
    }
}
