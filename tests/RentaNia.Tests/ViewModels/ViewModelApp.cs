using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BusinessLogic.Interfaces;
using CrossCutting.Interfaces;
using CrossCutting.Services;
using Elteza.Metrics.AppCenter;
using Elteza.Metrics.Common;
using Models;
using MvvmCross.Commands;
using MvvmCross.IoC;
using MvvmCross.Localization;
using MvvmCross.Navigation;
using MvvmCross.Plugin.ResxLocalization;
using MvvmCross.ViewModels;
using Plugin.Media;
using Plugin.Media.Abstractions;
using RentaNia.Tests.BusinessLogic;
using RentaNia.Tests.Networking;
using RentaNia.Tests.SyncMachine;
using ViewModels;
using ViewModels.SectionRows;
using ViewModels.SubViewModels.ItemDetailsViewModels;
using ViewModels.SubViewModels.ItemsViewModel;
using Xunit;

namespace RentaNia.Tests.ViewModels;

/// <summary>No screen here: each dialog is kept as "title: message" and confirms take <see cref="Answer"/>.</summary>
public class RecordingDialogs : IUserDialogs
{
    public List<string> Alerts { get; } = new List<string>();
    public List<string> Confirms { get; } = new List<string>();
    public bool Answer { get; set; } = true;

    public Task AlertAsync(string message, string title = null, string okText = null, System.Threading.CancellationToken? cancelToken = null)
    {
        lock (Alerts) Alerts.Add($"{title}: {message}");
        return Task.CompletedTask;
    }

    public Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, System.Threading.CancellationToken? cancelToken = null)
    {
        lock (Confirms) Confirms.Add($"{title}: {message}");
        return Task.FromResult(Answer);
    }
}

/// <summary>Android's CrossSnackbar: keeps each message, no animation to wait for.</summary>
public class RecordingSnackbar : ICrossSnackbar
{
    public List<string> Messages { get; } = new List<string>();
    public int SnackBarAnimationTime => 0;

    public void ShowMessage(string message, bool isAboveFloatingButton, string actionText = null, Action<object> action = null)
    {
        lock (Messages) Messages.Add(message);
    }
}

/// <summary>Android's DeviceSettingsOpener: counts the times the app settings were asked for.</summary>
public class CountingSettingsOpener : IDeviceSettingsOpener
{
    public int Opened { get; private set; }
    public void OpenApplicationSettings() => Opened++;
}

/// <summary>Android's FlashLightDetectHelper on a device without a torch.</summary>
public class NoFlashLight : IFlashLightDetectHelper
{
    public bool HasFlashLight => false;
}

/// <summary>Android's ResetMediaService: the media plug-in needs no reset here.</summary>
public class SameMedia : IResetMediaService
{
    public IMedia ResetMedia() => CrossMedia.Current;
}

/// <summary>
/// The app joined as on a phone, headless: Android's Setup part by the stand-ins above (and those
/// of BusinessApp and SyncApp), then what 002's AppInitializer.Initialize does (text provider,
/// ViewModelsInitializer.Init with BLInitializer.Init, connection, permissions, command helper,
/// metrics, the start page), against the stand-in server. No view presenter is registered, so the
/// navigation service plays the views' part and keeps the stack.
/// </summary>
public sealed class ViewModelApp
{
    public const long NorthTower = 101;
    private readonly bool surveyDue;

    private ViewModelApp(IMvxIoCProvider ioc, bool surveyDue)
    {
        Ioc = ioc;
        this.surveyDue = surveyDue;
    }

    public IMvxIoCProvider Ioc { get; }
    public RecordingDialogs Dialogs { get; } = new RecordingDialogs();
    public RecordingSnackbar Snackbar { get; } = new RecordingSnackbar();
    public CountingSettingsOpener SettingsOpener { get; } = new CountingSettingsOpener();

    public MvxNavigationService Navigation => (MvxNavigationService)Ioc.Resolve<IMvxNavigationService>();
    public ISettingsStorageService Settings => Ioc.Resolve<ISettingsStorageService>();
    public IMvxLanguageBinder Text { get; } = new MvxLanguageBinder(string.Empty, string.Empty);

    /// <summary>
    /// A fresh container and database. The stored settings outlive a container (as on a phone), so
    /// the state the start page depends on is set here: the tutorial seen or not, logged out. The
    /// server has a survey for the user; unless <paramref name="surveyDue"/>, it counts as checked
    /// this launch, so the survey page does not open over the page a test drives.
    /// </summary>
    public static ViewModelApp Start(bool tutorialCompleted = true, bool surveyDue = false)
    {
        var app = new ViewModelApp(MvxIoCProvider.Initialize(), surveyDue);
        var ioc = app.Ioc;
        UserDialogs.Instance = app.Dialogs;

        // Android's Setup.InitializeFirstChance.
        ioc.LazyConstructAndRegisterSingleton<ILocalStorageHelper, FolderStorageHelper>();
        ioc.RegisterType<IBackgroundTaskService, PlainBackgroundTaskService>();
        ioc.RegisterSingleton<IDeviceSettingsOpener>(app.SettingsOpener);
        ioc.RegisterType<IImageCompressor, CopyingImageCompressor>();
        ioc.RegisterSingleton<ICrossSnackbar>(app.Snackbar);
        ioc.RegisterType<IPlatformLinkService, StorePage>();
        ioc.RegisterType<IResetMediaService, SameMedia>();
        ioc.RegisterType<IFlashLightDetectHelper, NoFlashLight>();
        ioc.RegisterType<IRegionHelper, RegionHelper>();
        ioc.LazyConstructAndRegisterSingleton<IMedia>(() => new MediaImplementation());

        // 002's AppInitializer.Initialize, in its order.
        ioc.RegisterSingleton<IMvxTextProvider>(new MvxResxTextProvider(Localization.Resources.Strings.ResourceManager));
        ViewModelsInitializer.Init();
        ioc.LazyConstructAndRegisterSingleton<IConnection, Connection>();
        ioc.LazyConstructAndRegisterSingleton<IDevicePermissions, DevicePermissions>();
        ioc.RegisterType<IMvxCommandHelper, MvxStrongCommandHelper>();
        ioc.RegisterType<IMetrics, AppCenterMetrics>();

        var settings = app.Settings;
        settings.IsOfflineMode = false;
        settings.IsTutorialCompleted = tutorialCompleted;
        ioc.Resolve<ILoginService>().ClearUserSecureData();
        app.ConfigureStartApp();
        return app;
    }

    /// <summary>An app whose user has logged in (through the services the login page calls), so it starts on the projects page.</summary>
    public static async Task<ViewModelApp> LoggedInAsync(bool surveyDue = false)
    {
        var app = Start(surveyDue: surveyDue);
        var login = app.Ioc.Resolve<ILoginService>();
        Assert.True(await login.Login(ServerFixture.Email, ServerFixture.Password));
        Assert.True(await login.DownloadAndSaveUserInformation(ServerFixture.Email, ServerFixture.Password));
        app.ConfigureStartApp();
        return app;
    }

    /// <summary>
    /// A logged-in app on the projects page that has downloaded the project from the Assigned tab
    /// through the page's commands, as the user does, and waited for its row to be ready.
    /// </summary>
    public static async Task<(ViewModelApp, ProjectsPageViewModel)> DownloadedAsync(long projectId)
    {
        var app = await LoggedInAsync();
        return (app, await DownloadAsync(Assert.IsType<ProjectsPageViewModel>(await app.LaunchAsync()), projectId));
    }

    /// <summary>The app an Android start (<see cref="Droid.DroidApp"/>) joined, for its view models.</summary>
    public static ViewModelApp Joined(IMvxIoCProvider ioc) => new ViewModelApp(ioc, false);

    public static async Task<ProjectsPageViewModel> DownloadAsync(ProjectsPageViewModel page, long projectId)
    {
        page.ChangeTabCommand.Execute(ProjectsTypeTab.Assigned);
        await Until(() => page.AssignedProjects.Any(p => p.ProjectId == projectId), "the assigned list");

        var assigned = page.AssignedProjects.Single(p => p.ProjectId == projectId);
        page.StartDownloadAnimationCommand.Execute(assigned);
        await page.DownloadProjectCommand.ExecuteAsync(assigned);
        await Until(() => page.DownloadedProjects.Any(p => p.ProjectId == projectId && p.IsDownloaded), "the downloaded row");
        page.ChangeTabCommand.Execute(ProjectsTypeTab.Downloaded);
        return page;
    }

    /// <summary>
    /// AppInitializer.ConfigureStartApp: one start page by tutorial and login state (002's AppStart
    /// is MvxAppStart). Each call is a later launch of the app: Xamarin.Essentials keeps "first
    /// launch ever" for a whole process, so its cached answer is dropped and read again from storage.
    /// </summary>
    public void ConfigureStartApp()
    {
        typeof(Xamarin.Essentials.VersionTracking).GetField("isFirstLaunchEver", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        var deviceInfo = Ioc.Resolve<IDeviceInfoService>();
        var loginService = Ioc.Resolve<ILoginService>();
        var settingsStorage = Ioc.Resolve<ISettingsStorageService>();
        if (deviceInfo.IsFirstApplicationLaunch)
            loginService.ClearUserSecureData();
        // AppInitializer makes the survey check due on every launch; here only when asked (see Start).
        settingsStorage.ShouldCheckSurveyAvailability = surveyDue;
        if (!settingsStorage.IsTutorialCompleted)
            Ioc.ConstructAndRegisterSingleton<IMvxAppStart, MvxAppStart<TutorialPageViewModel>>();
        else if (loginService.IsUserLogedIn())
            Ioc.ConstructAndRegisterSingleton<IMvxAppStart, MvxAppStart<ProjectsPageViewModel>>();
        else
            Ioc.ConstructAndRegisterSingleton<IMvxAppStart, MvxAppStart<LoginPageViewModel>>();
    }

    /// <summary>Shows the first page as the app's start does, and returns it.</summary>
    public async Task<IMvxViewModel> LaunchAsync()
    {
        await Ioc.Resolve<IMvxAppStart>().StartAsync();
        return Navigation.TopViewModel;
    }

    public TViewModel Top<TViewModel>() => Assert.IsType<TViewModel>(Navigation.TopViewModel);

    /// <summary>North Tower downloaded and selected on the projects page: its first hierarchy list, shown.</summary>
    public static async Task<(ViewModelApp, HierarchyValueListPageViewModel)> HierarchyAsync()
    {
        var (app, projects) = await DownloadedAsync(NorthTower);
        return (app, await app.OpenProjectAsync(projects));
    }

    public async Task<HierarchyValueListPageViewModel> OpenProjectAsync(ProjectsPageViewModel projects)
    {
        await projects.ProjectSelectedCommand.ExecuteAsync(projects.DownloadedProjects.Single(p => p.ProjectId == NorthTower));
        return await Shown(Top<HierarchyValueListPageViewModel>());
    }

    /// <summary>The items page of Room 101 (Tower A, Level 1), reached through the hierarchy lists and loaded.</summary>
    public static async Task<(ViewModelApp, ItemsPageViewModel)> RoomAsync(Func<ViewModelApp, Task> beforeOpening = null)
    {
        var (app, list) = await HierarchyAsync();
        if (beforeOpening != null)
            await beforeOpening(app);
        return (app, await app.OpenRoomAsync(list));
    }

    public async Task<ItemsPageViewModel> OpenRoomAsync(HierarchyValueListPageViewModel list)
    {
        list = await Shown(await SelectAsync<HierarchyValueListPageViewModel>(list, "Tower A"));
        list = await Shown(await SelectAsync<HierarchyValueListPageViewModel>(list, "Level 1"));
        return await Loaded(await SelectAsync<ItemsPageViewModel>(list, "Room 101"));
    }

    /// <summary>Taps the value titled so on a hierarchy list and returns the page that opens.</summary>
    public async Task<TViewModel> SelectAsync<TViewModel>(HierarchyValueListPageViewModel list, string title)
    {
        await list.HierarchySelectedCommand.ExecuteAsync(list.HierarchyValues.Single(v => v.Title == title));
        return Top<TViewModel>();
    }

    /// <summary>Taps the item with this id on the items page's list and returns the item details page.</summary>
    public async Task<ItemDetailsPageViewModel> OpenItemAsync(ItemsPageViewModel page, long id)
    {
        var list = List(page);
        await list.CurrentItemSelectedCommand.ExecuteAsync(list.CurrentItems.Single(i => i.PenetrationInfo.Id == id));
        return Top<ItemDetailsPageViewModel>();
    }

    /// <summary>Taps the items page's add button and returns the new item's details page.</summary>
    public async Task<ItemDetailsPageViewModel> NewItemAsync(ItemsPageViewModel page)
    {
        await List(page).AddItemCommand.ExecuteAsync();
        return Top<ItemDetailsPageViewModel>();
    }

    /// <summary>An item of Room 101 stored on the device, not through its page: a test's starting data.</summary>
    public async Task SaveItemAsync(string label, Action<PenetrationEntity> with = null)
    {
        var item = new PenetrationEntity
        {
            ProjectId = NorthTower, CategoryId = 1, PenetrationLabel = label, HierarchyLevelOneId = 141, HierarchyLevelTwoId = 142, HierarchyLevelThreeId = 143,
            PenetrationAttributes = new List<PenetrationAttributeEntity>(), PenetrationAdditionalProducts = new List<PenetrationProductEntity>()
        };
        with?.Invoke(item);
        await Ioc.Resolve<IPenetrationService>().SaveAsync(item);
    }

    /// <summary>Waits for an item of North Tower on the server that matches, as a sync leaves it.</summary>
    public static Task UntilOnServer(ServerFixture server, Func<PenetrationEntity, bool> match, string what)
        => Until(() => server.OnServer<PenetrationEntity>(NorthTower).Any(match), what);

    /// <summary>A name no other test gives (the server keeps what every test sends), within an item label's 20 characters.</summary>
    public static string Unique(string prefix) => $"{prefix} {Guid.NewGuid():N}".Substring(0, prefix.Length + 7);

    /// <summary>A QR code no other test gives: twelve letters and digits, as the app's codes are.</summary>
    public static string UniqueQrCode() => Guid.NewGuid().ToString("N").Substring(0, 12).ToUpper();

    /// <summary>What the camera reads off one of the app's QR labels: its address followed by the code.</summary>
    public string QrLabel(string code) => Ioc.Resolve<IQrCodeService>().QrCodeUrl + code;

    public static ICellViewModel Cell(ItemDetailsPageViewModel details, string title)
        => Assert.Single(((ItemDetailsInfoViewModel)details.ItemDetailsInfoViewModel).Cells, c => c.Title == title);

    /// <summary>What the info tab's row titled so shows on its right.</summary>
    public static string Detail(ItemDetailsPageViewModel details, string title)
    {
        var cell = Cell(details, title);
        return (string)cell.GetType().GetProperty("Detail")?.GetValue(cell);
    }

    public static ItemsListSectionViewModel List(ItemsPageViewModel page) => Assert.IsType<ItemsListSectionViewModel>(page.ItemsListSectionViewModel);

    public static async Task<HierarchyValueListPageViewModel> Shown(HierarchyValueListPageViewModel list)
    {
        await Until(() => list.HierarchyValues.Any(), "the hierarchy values");
        return list;
    }

    /// <summary>Waits for what the items page loads as it appears: categories, items, floor plans.</summary>
    public static async Task<ItemsPageViewModel> Loaded(ItemsPageViewModel items)
    {
        await Until(() => items.FloorPlanTabTitle != null && !items.IsLoaderVisible, "the items page to load");
        return items;
    }

    public async Task<TViewModel> OpenAsync<TViewModel>() where TViewModel : IMvxViewModel
    {
        Assert.True(await Navigation.Navigate<TViewModel>());
        return Top<TViewModel>();
    }

    public async Task<TViewModel> OpenAsync<TViewModel, TParameter>(TParameter parameter) where TViewModel : IMvxViewModel<TParameter>
    {
        Assert.True(await Navigation.Navigate<TViewModel, TParameter>(parameter));
        return Top<TViewModel>();
    }

    /// <summary>Waits for what the app does in the background (async void handlers, sync machine).</summary>
    public static async Task Until(Func<bool> condition, string what, int seconds = 60)
    {
        var deadline = DateTime.UtcNow.AddSeconds(seconds);
        while (!condition())
        {
            if (DateTime.UtcNow > deadline)
                Assert.Fail($"Timed out waiting for: {what}");
            await Task.Delay(50);
        }
    }
}
