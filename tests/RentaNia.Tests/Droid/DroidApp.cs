using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using MvvmCross;
using MvvmCross.Forms.Presenters;
using MvvmCross.Platforms.Android.Core;
using RentaNia.Droid;
using RentaNia.Tests.Networking;
using RentaNia.Tests.ViewModels;
using Xamarin.Forms;

namespace RentaNia.Tests.Droid;

/// <summary>
/// The app started as Android starts it, on the Android stand-in: the launcher's intent starts
/// SplashScreen through Instrumentation, the splash starts MainActivity, and MvvmCross runs Setup,
/// AppInitializer and App. Each launch is a new process: the setup singleton is cleared and
/// Xamarin.Essentials' first-launch answer is set as that process would read it.
/// </summary>
public sealed class DroidApp : IDisposable
{
    private DroidApp(Instrumentation instrumentation, SplashScreen splash, MainActivity main)
    {
        Instrumentation = instrumentation;
        Splash = splash;
        Main = main;
    }

    public Instrumentation Instrumentation { get; }
    public SplashScreen Splash { get; }
    public MainActivity Main { get; }

    /// <summary>The page on top, as MainActivity finds it.</summary>
    public Page CurrentPage => Mvx.IoCProvider.Resolve<IMvxFormsPagePresenter>().CurrentPageTree.LastOrDefault();

    public static DroidApp Launch(bool firstLaunchEver = false)
    {
        MvxAndroidSetupSingleton.ClearSingleton();
        typeof(Xamarin.Essentials.VersionTracking).GetField("isFirstLaunchEver", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, firstLaunchEver);

        var instrumentation = new Instrumentation();
        var mainMonitor = instrumentation.AddMonitor(typeof(MainActivity).FullName, null, false);
        var splash = Xunit.Assert.IsType<SplashScreen>(instrumentation.StartActivitySync(new Intent(Android.App.Application.Context, typeof(SplashScreen))));
        return new DroidApp(instrumentation, splash, Xunit.Assert.IsType<MainActivity>(mainMonitor.LastActivity));
    }

    /// <summary>The navigation of the page the start showed (MvvmCross' Forms presenter shows pages in a NavigationPage).</summary>
    public INavigation Navigation => Mvx.IoCProvider.Resolve<IMvxFormsPagePresenter>().CurrentPageTree.OfType<NavigationPage>().First().Navigation;

    public T Page<T>() where T : Page => Xunit.Assert.IsType<T>(CurrentPage);

    /// <summary>
    /// A launch of the logged-in user, who has no survey this time (nothing opens over the pages a test walks through), left as
    /// the user leaves it.
    /// </summary>
    public static async Task WithoutSurveyAsync(ServerFixture server, Func<DroidApp, Task> test)
    {
        server.Settings.IsTutorialCompleted = true;
        await server.LogInAsync();
        var surveys = server.Server.Store.SurveyApplications.ToList();
        server.Server.Store.SurveyApplications.Clear();
        try
        {
            using var app = Launch();
            await test(app);
        }
        finally
        {
            server.Server.Store.SurveyApplications.AddRange(surveys);
        }
    }

    /// <summary>Waits as the phone's UI thread does, running what is posted to it meanwhile.</summary>
    public Task Until(Func<bool> condition, string what) => ViewModelApp.Until(() =>
    {
        Instrumentation.WaitForIdleSync();
        return condition();
    }, what);

    /// <summary>The user leaves the app: MainActivity is paused, stopped and destroyed.</summary>
    public void Dispose()
    {
        if (Main.IsDestroyed)
            return;
        Instrumentation.CallActivityOnPause(Main);
        Instrumentation.CallActivityOnStop(Main);
        Instrumentation.CallActivityOnDestroy(Main);
    }
}
