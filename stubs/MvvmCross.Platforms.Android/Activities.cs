// Stands in for MvvmCross.Forms.Platforms.Android.Views' activities: each makes sure the process's setup has run, then the splash
// starts the app (IMvxAppStart) and the main activity starts it if need be and hosts the Forms Application.
using System.Reflection;
using System.Threading.Tasks;
using Android.OS;
using MvvmCross.Forms.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace MvvmCross.Forms.Platforms.Android.Views
{
    public class MvxFormsAppCompatActivity : FormsAppCompatActivity
    {
        protected MvxFormsAndroidSetup Setup => (MvxFormsAndroidSetup)MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext);

        protected Application FormsApplication => Setup.FormsApplication;

        protected override void OnCreate(Bundle bundle)
        {
            Setup.EnsureInitialized();
            base.OnCreate(bundle);
            RunAppStart(bundle);
        }

        // Starts the app unless the splash has, then hosts the Forms Application here.
        protected virtual void RunAppStart(Bundle bundle)
        {
            if (Mvx.IoCProvider.TryResolve<IMvxAppStart>(out var startup))
                Start(startup, GetAppStartHint(bundle));
            InitializeForms(bundle);
        }

        protected virtual object GetAppStartHint(object hint = null) => hint;

        public virtual void InitializeForms(Bundle bundle)
        {
            Xamarin.Forms.Forms.Init(this, bundle, GetResourceAssembly());
            LoadApplication(FormsApplication);
        }

        protected virtual Assembly GetResourceAssembly() => GetType().Assembly;

        private static async void Start(IMvxAppStart startup, object hint) => await startup.StartAsync(hint);
    }

    public class MvxFormsAppCompatActivity<TSetup, TApplication, TFormsApplication> : MvxFormsAppCompatActivity
        where TSetup : MvxFormsAndroidSetup<TApplication, TFormsApplication>, new()
        where TApplication : MvxApplication, new()
        where TFormsApplication : Application, new()
    {
        static MvxFormsAppCompatActivity() => MvxAndroidSetupSingleton.RegisterSetupType<TSetup>();
    }

    public class MvxFormsSplashScreenActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Setup runs to completion on the UI thread here, unlike MvvmCross's splash screen,
            // which initializes in the background and starts the app when it is called back.
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).EnsureInitialized();
            InitializationComplete(bundle);
        }

        private async void InitializationComplete(Bundle bundle) => await RunAppStartAsync(bundle);

        protected virtual async Task RunAppStartAsync(Bundle bundle)
        {
            if (Mvx.IoCProvider.TryResolve<IMvxAppStart>(out var startup))
                await startup.StartAsync(GetAppStartHint(bundle));
        }

        protected virtual object GetAppStartHint(object hint = null) => hint;
    }

    public class MvxFormsSplashScreenActivity<TSetup, TApplication, TFormsApplication> : MvxFormsSplashScreenActivity
        where TSetup : MvxFormsAndroidSetup<TApplication, TFormsApplication>, new()
        where TApplication : MvxApplication, new()
        where TFormsApplication : Application, new()
    {
        static MvxFormsSplashScreenActivity() => MvxAndroidSetupSingleton.RegisterSetupType<TSetup>();
    }
}
