using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using CrossCutting.Interfaces;
using Models;
using MvvmCross.Forms.Presenters;
using MvvmCross.ViewModels;
using RentaNia.Tests.ViewModels;
using RentaNia.Views;
using ViewModels.SubViewModels.ItemsViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Headless;

namespace RentaNia.Tests.App;

/// <summary>
/// The Forms app started as on a phone, headless: Android's Setup part and the stored state come
/// from <see cref="ViewModelApp"/>; then 002's own AppInitializer.Initialize builds the container
/// and picks the start page, the App is hosted (Forms.LoadApplication) with the Forms page
/// presenter, and the app start shows the first page.
/// </summary>
public sealed class FormsApp
{
    private FormsApp(ViewModelApp app, RentaNia.App forms, HeadlessApplicationHost host)
    {
        App = app;
        Forms = forms;
        Host = host;
    }

    public ViewModelApp App { get; }
    public RentaNia.App Forms { get; }
    public HeadlessApplicationHost Host { get; }
    public Page CurrentPage => Host.CurrentPage;

    public static Task<FormsApp> LaunchAsync(bool tutorialCompleted = true) => LaunchAsync(ViewModelApp.Start(tutorialCompleted));

    public static async Task<FormsApp> LaunchAsync(ViewModelApp app)
    {
        Xamarin.Forms.Forms.Init();
        // Not the first launch ever of this install (see ViewModelApp.ConfigureStartApp).
        typeof(Xamarin.Essentials.VersionTracking).GetField("isFirstLaunchEver", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        new AppInitializer().Initialize();
        // The survey counts as checked this launch, so it does not open over the page a test drives.
        app.Settings.ShouldCheckSurveyAvailability = false;

        var forms = new RentaNia.App();
        MvxFormsPagePresenter.Register(forms);
        var host = Xamarin.Forms.Forms.LoadApplication(forms);
        await app.Ioc.Resolve<IMvxAppStart>().StartAsync();
        return new FormsApp(app, forms, host);
    }

    public T Page<T>() where T : Page => Xunit.Assert.IsType<T>(CurrentPage);

    /// <summary>
    /// The items page of North Tower's Room 101, reached as a user does: a logged-in launch, the
    /// project downloaded from the projects page's Assigned tab and selected, then Tower A, Level 1
    /// and Room 101 on the hierarchy pages (their view models' commands, as the pages' taps run them).
    /// </summary>
    public static async Task<(FormsApp, ItemsPage)> RoomAsync()
    {
        var app = await LaunchAsync(await ViewModelApp.LoggedInAsync());
        var projects = app.Page<ProjectsPage>().ViewModel;
        projects.ChangeTabCommand.Execute(ProjectsTypeTab.Assigned);
        await ViewModelApp.Until(() => projects.AssignedProjects.Any(p => p.ProjectId == ViewModelApp.NorthTower), "the assigned list");
        var assigned = projects.AssignedProjects.Single(p => p.ProjectId == ViewModelApp.NorthTower);
        projects.StartDownloadAnimationCommand.Execute(assigned);
        await projects.DownloadProjectCommand.ExecuteAsync(assigned);
        await ViewModelApp.Until(() => projects.DownloadedProjects.Any(p => p.ProjectId == ViewModelApp.NorthTower && p.IsDownloaded), "the downloaded row");
        projects.ChangeTabCommand.Execute(ProjectsTypeTab.Downloaded);
        Page shown = app.CurrentPage;
        await projects.ProjectSelectedCommand.ExecuteAsync(projects.DownloadedProjects.Single(p => p.ProjectId == ViewModelApp.NorthTower));
        foreach (var title in new[] { "Tower A", "Level 1", "Room 101" })
        {
            shown = await app.ShownAsync<HierarchyValueListPage>(shown);
            var list = ((HierarchyValueListPage)shown).ViewModel;
            await ViewModelApp.Until(() => list.HierarchyValues.Any(), "the hierarchy values");
            await list.HierarchySelectedCommand.ExecuteAsync(list.HierarchyValues.Single(v => v.Title == title));
        }
        var items = await app.ShownAsync<ItemsPage>(shown);
        await ViewModelApp.Until(() => items.ViewModel.FloorPlanTabTitle != null && !items.ViewModel.IsLoaderVisible, "the items page to load");
        return (app, items);
    }

    /// <summary>Waits for a page of that type, other than <paramref name="previous"/>, on top.</summary>
    public async Task<T> ShownAsync<T>(Page previous) where T : Page
    {
        await ViewModelApp.Until(() => CurrentPage is T && CurrentPage != previous, typeof(T).Name);
        return (T)CurrentPage;
    }

    /// <summary>Taps the item on the items page's list; its details page opens.</summary>
    public async Task<ItemDetailsPage> OpenItemAsync(ItemsPage items, long id)
    {
        var list = (ItemsListSectionViewModel)items.ViewModel.ItemsListSectionViewModel;
        await list.CurrentItemSelectedCommand.ExecuteAsync(list.CurrentItems.Single(i => i.PenetrationInfo.Id == id));
        var details = await ShownAsync<ItemDetailsPage>(items);
        await ViewModelApp.Until(() => details.ViewModel.Penetration?.Id == id, "the item's details");
        return details;
    }

    /// <summary>A tap on a button (its Clicked and Command), as the platform's renderer reports it.</summary>
    public static void Tap(Element button) => ((IButtonController)button).SendClicked();

    /// <summary>
    /// Taps the page's save toolbar item while offline, as a user without a connection does, waits
    /// for the saved page to close, then goes online again. Nothing is sent: the server keeps the
    /// data the other tests expect.
    /// </summary>
    public async Task SaveOfflineAsync(ItemDetailsPage page)
    {
        var connection = App.Ioc.Resolve<IConnection>();
        connection.IsOfflineMode = true;
        try
        {
            ((IMenuItemController)page.ToolbarItems.Single()).Activate();
            await ViewModelApp.Until(() => CurrentPage != page, "the saved item's page to close");
        }
        finally
        {
            connection.IsOfflineMode = false;
        }
    }

    /// <summary>The first element of the page's tree with that AutomationId.</summary>
    public static T Find<T>(Element root, string automationId) where T : Element
        => Descendants(root).OfType<T>().First(e => e.AutomationId == automationId);

    public static System.Collections.Generic.IEnumerable<Element> Descendants(Element element)
    {
        yield return element;
        foreach (var child in ((IElementController)element).LogicalChildren)
            foreach (var descendant in Descendants(child))
                yield return descendant;
    }
}
