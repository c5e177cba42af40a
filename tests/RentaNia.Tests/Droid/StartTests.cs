/*
 * Launches the Android app from the splash screen against the shared server fixture and checks
 * where each start lands. The tests cover the tutorial on a first launch, the projects page for a
 * logged-in user, and the settings page hiding a cell for a structural user. They also check the
 * local storage helper's backup copies and the back press entry in the mailed log. Each test sets
 * server.Settings before DroidApp.Launch, since those flags live in the fixture shared across the
 * collection; the structural test restores the flag it changes in finally.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using CrossCutting.Interfaces;
using MvvmCross;
using MvvmCross.Navigation;
using Plugin.Messaging;
using RentaNia.Controls;
using RentaNia.Tests.Networking;
using RentaNia.Views;
using Xamarin.Forms;
using Xunit;

namespace RentaNia.Tests.Droid;

/// <summary>The Android start: SplashScreen, MainActivity, Setup, AppInitializer, App, first page; and Setup's storage helper.</summary>
[Collection(ServerCollection.Name)]
public class StartTests
{
    private readonly ServerFixture server;

    public StartTests(ServerFixture server) => this.server = server;

    [Fact]
    public void AFirstLaunchShowsTheTutorial()
    {
        // With the flag false and firstLaunchEver set, the launch should show the tutorial rather
        // than the login page.
        server.Settings.IsTutorialCompleted = false;
        using var app = DroidApp.Launch(firstLaunchEver: true);

        // The splash activity must be destroyed by the time the first page is shown.
        Assert.True(app.Splash.IsDestroyed);
        Assert.IsType<global::ViewModels.TutorialPageViewModel>(app.Page<TutorialPage>().ViewModel);
    }

    [Fact]
    public async Task ALaunchOfALoggedInUserShowsTheProjects()
    {
        server.Settings.IsTutorialCompleted = true;
        // Logged out, whatever test ran before: the first launch shows the login page.
        server.Settings.DeleteUserCredentials();
        // This launch logs in through the resolved ILoginService and saves the user, so the second
        // launch below starts logged in. Both calls must return true.
        using (var first = DroidApp.Launch())
        {
            first.Page<LoginPage>();
            var login = Mvx.IoCProvider.Resolve<ILoginService>();
            Assert.True(await login.Login(ServerFixture.Email, ServerFixture.Password));
            Assert.True(await login.DownloadAndSaveUserInformation(ServerFixture.Email, ServerFixture.Password));
        }

        // The using block above has already disposed the first app before this relaunch.
        using var app = DroidApp.Launch();
        // The start's page; the survey the server has for the user may already have opened over it.
        var projects = Assert.IsType<ProjectsPage>(app.Navigation.NavigationStack[0]);
        Assert.IsType<global::ViewModels.ProjectsPageViewModel>(projects.ViewModel);
    }

    [Fact]
    public async Task AStructuralUsersSettingsPageHidesTheTakePhotoCellAfterBinding()
    {
        server.Settings.IsTutorialCompleted = true;
        await server.LogInAsync();
        using var app = DroidApp.Launch();
        // Saved before the change so finally can restore it for later tests in the collection.
        var wasStructural = server.Settings.IsStructural;
        server.Settings.IsStructural = true;
        try
        {
            // As a tap on the UI thread does: the page binds, and the cell it hides through
            // Device.BeginInvokeOnMainThread goes after the binding, from the main looper.
            var navigation = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            // RunOnMainSync does not await the async lambda, which returns at its first await.
            // WaitForIdleSync then lets the navigation and the queued main-thread work finish.
            app.Instrumentation.RunOnMainSync(async () => await navigation.Navigate<global::ViewModels.SettingsPageViewModel>());
            app.Instrumentation.WaitForIdleSync();

            var settings = Assert.IsType<SettingsPage>(app.Navigation.NavigationStack.Last());
            var takePhoto = settings.FindByName<MultiLineSwitchCell>("TakePhoto");
            // The cell must be hidden and also removed from ConfigurationSection.
            Assert.False(takePhoto.IsVisible);
            Assert.DoesNotContain(takePhoto, settings.FindByName<TableSection>("ConfigurationSection"));
        }
        finally
        {
            server.Settings.IsStructural = wasStructural;
        }
    }

    [Fact]
    public async Task ABackupLandsInTheAppsExternalFilesAndInDocuments()
    {
        server.Settings.IsTutorialCompleted = true;
        using var app = DroidApp.Launch();
        // IsType checks that the helper registered for the interface is the Android
        // implementation.
        var storage = Assert.IsType<RentaNia.Droid.Helpers.LocalStorageHelper>(Mvx.IoCProvider.Resolve<ILocalStorageHelper>());

        var backup = await storage.CreateBackupFlie();

        var externalFiles = Android.App.Application.Context.GetExternalFilesDir(null).AbsolutePath;
        // The returned path must sit directly in the app's external files folder, and the file
        // must not be empty.
        Assert.Equal(externalFiles, Path.GetDirectoryName(backup));
        Assert.True(new FileInfo(backup).Length > 0);
        var shared = Path.Combine(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDocuments).AbsolutePath, Path.GetFileName(backup));
        // A copy under the same file name in the public Documents folder must match the backup
        // byte for byte.
        Assert.Equal(File.ReadAllBytes(backup), File.ReadAllBytes(shared));
    }

    [Fact]
    public void ABackPressIsLoggedAndSendLogMailsTheLog()
    {
        server.Settings.IsTutorialCompleted = true;
        using var app = DroidApp.Launch();
        var navigation = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
        // Search is pushed first so the back press below has a pushed page over the start.
        app.Instrumentation.RunOnMainSync(async () => await navigation.Navigate<global::ViewModels.SearchPageViewModel>());
        app.Instrumentation.WaitForIdleSync();

        // Calls the activity's OnBackPressed directly on the UI thread, as the hardware key would.
        app.Instrumentation.RunOnMainSync(() => app.Main.OnBackPressed());
        app.Instrumentation.RunOnMainSync(async () => await navigation.Navigate<global::ViewModels.SettingsPageViewModel>());
        app.Instrumentation.WaitForIdleSync();
        var settings = Assert.IsType<global::ViewModels.SettingsPageViewModel>(Assert.IsType<SettingsPage>(app.Navigation.NavigationStack.Last()).ViewModel);
        // Outbox folders present before sending, or none if the outbox is absent, so the new mail
        // is found as the single extra folder.
        var sent = Directory.Exists(OutboxEmailTask.OutboxFolder) ? Directory.GetDirectories(OutboxEmailTask.OutboxFolder) : new string[0];
        app.Instrumentation.RunOnMainSync(() => settings.SendLogCommand.Execute());

        var mail = Assert.Single(Directory.GetDirectories(OutboxEmailTask.OutboxFolder).Except(sent));
        // The mail's log.txt must hold the back press entry written with the Debug and Information
        // tags.
        Assert.Contains("[Debug] [Information] Back Button Pressed", File.ReadAllText(Path.Combine(mail, "log.txt")));
    }
}
