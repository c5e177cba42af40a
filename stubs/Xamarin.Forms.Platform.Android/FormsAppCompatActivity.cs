// Stands in for Xamarin.Forms.Platform.Android's FormsAppCompatActivity: hosts the Forms Application in the activity (the headless
// host starts it and lays its pages out) with the main page's renderer as the activity's content, and passes the activity's
// lifecycle on to it: pause = sleep, resume = resume, back = back button.
using System.ComponentModel;
using Android.OS;
using Xamarin.Forms.Platform.Headless;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        private HeadlessApplicationHost host;
        private IVisualElementRenderer mainRenderer;

        public static int TabLayoutResource { get; set; }

        public static int ToolbarResource { get; set; }

        protected void LoadApplication(Application application)
        {
            if (application == null)
                throw new System.ArgumentNullException(nameof(application));
            if (host?.Application == application)
                return;
            if (host != null)
            {
                host.Application.PropertyChanged -= OnApplicationPropertyChanged;
                host.Stop();
            }
            host = Xamarin.Forms.Forms.LoadApplication(application);
            application.PropertyChanged += OnApplicationPropertyChanged;
            ShowMainPage();
        }

        private void OnApplicationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Xamarin.Forms.Application.MainPage))
                ShowMainPage();
        }

        // The main page's renderer (and through it its children's) is the activity's content; the one it replaces is disposed.
        private void ShowMainPage()
        {
            lock (Platform.Gate)
            {
                var page = host?.Application.MainPage;
                if (mainRenderer?.Element == page && page != null)
                    return;
                mainRenderer?.Dispose();
                mainRenderer = page == null ? null : Platform.CreateRendererWithContext(page, this);
                if (mainRenderer != null)
                    SetContentView(mainRenderer.View);
            }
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
            if (host != null)
                host.Application.PropertyChanged -= OnApplicationPropertyChanged;
            mainRenderer?.Dispose();
            mainRenderer = null;
            host?.Stop();
            base.OnDestroy();
        }
    }
}
