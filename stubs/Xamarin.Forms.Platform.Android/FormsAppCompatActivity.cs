// Stands in for Xamarin.Forms.Platform.Android's FormsAppCompatActivity: hosts the Forms Application in the activity (the headless
// host plays the renderers' part) and passes the activity's lifecycle on to it: pause = sleep, resume = resume, back = back button.
using Android.OS;
using Xamarin.Forms.Platform.Headless;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        private HeadlessApplicationHost host;

        public static int TabLayoutResource { get; set; }

        public static int ToolbarResource { get; set; }

        protected void LoadApplication(Application application)
        {
            if (application == null)
                throw new System.ArgumentNullException(nameof(application));
            if (host?.Application == application)
                return;
            host?.Stop();
            host = Xamarin.Forms.Forms.LoadApplication(application);
        }

        public override void OnBackPressed()
        {
            if (host?.SendBackButtonPressed() == true)
                return;
            base.OnBackPressed();
        }

        protected override void OnPause()
        {
            base.OnPause();
            host?.Sleep();
        }

        protected override void OnResume()
        {
            base.OnResume();
            host?.Resume();
        }

        protected override void OnDestroy()
        {
            host?.Stop();
            base.OnDestroy();
        }
    }
}
