/*
 * Launcher splash activity that boots the MvvmCross Forms app through Setup, initialises
 * Xamarin.Essentials and user dialogs, and starts MainActivity. NoHistory drops it from the back
 * stack once it is left.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using RentaNia.Droid.Extensions;
using MvvmCross.Forms.Platforms.Android.Views;

namespace RentaNia.Droid
{
    [Activity(
        Label = "@string/AppName"
        , MainLauncher = true
        , Icon = "@mipmap/appicon"
        , Theme = "@style/MyTheme.Splash"
        , NoHistory = true
        , ScreenOrientation = ScreenOrientation.Portrait
        , ConfigurationChanges = global::Android.Content.PM.ConfigChanges.ScreenSize | global::Android.Content.PM.ConfigChanges.Orientation
    )]
    public class SplashScreen : MvxFormsSplashScreenActivity<Setup, AppInitializer, RentaNia.App>
    {

        protected override void OnCreate(Bundle bundle)
        {
            this.TurnOnFullSensorOrientationMode();
            base.OnCreate(bundle);
        }

        //Prepares the application while the screen is running
        protected override Task RunAppStartAsync(Bundle bundle)
        {
            // Both libraries are initialised with this activity before MainActivity is started,
            // and only then does the base start-up run.
            Xamarin.Essentials.Platform.Init(this, bundle);
            Acr.UserDialogs.UserDialogs.Init(this);
            StartActivity(typeof(MainActivity));
            return base.RunAppStartAsync(bundle);
        }
    }
}
