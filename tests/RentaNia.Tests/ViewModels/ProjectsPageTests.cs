/*
 * Exercises the projects page of the fixture's logged-in user, mostly starting from
 * DownloadedAsync, which has downloaded North Tower through the page's own commands. Each test
 * runs one command and then checks the page, the top of the navigation stack, the recorded
 * dialogs, services resolved from the container, or the server's data through the fixture. Row
 * looks up North Tower's downloaded row afresh on each call rather than holding on to one.
 * Commands that keep working in the background are followed by Until polls.
 */
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using Models;
using Models.Service;
using MvvmCross.Commands;
using RentaNia.Tests.Networking;
using RentaNia.Tests.SyncMachine;
using ViewModels;
using ViewModels.SubViewModels;
using Xunit;

namespace RentaNia.Tests.ViewModels;

/// <summary>
/// The projects page of a logged-in user (field.user: North Tower 101 and South Hall 102 assigned)
/// against the stand-in server: refresh, download, sync, details, remove and open a project.
/// </summary>
[Collection(ServerCollection.Name)]
public class ProjectsPageTests
{
    /// <summary>
    /// The same project id as ViewModelApp.NorthTower.
    /// </summary>
    private const long NorthTower = 101;
    private readonly ServerFixture server;

    public ProjectsPageTests(ServerFixture server)
    {
        this.server = server;
    }

    private static Task<(ViewModelApp, ProjectsPageViewModel)> DownloadedAsync() => ViewModelApp.DownloadedAsync(NorthTower);

    /// <summary>North Tower's row, looked up each time: the page rebuilds its rows on every reload.</summary>
    private static ProjectViewModel Row(ProjectsPageViewModel page)
        => page.DownloadedProjects.FirstOrDefault(p => p.ProjectId == NorthTower);

    [Fact]
    public async Task RefreshLoadsTheAssignedProjectsFromTheServer()
    {
        // LoggedInAsync has set the start page to the projects page; nothing is downloaded yet.
        var page = Assert.IsType<ProjectsPageViewModel>(await (await ViewModelApp.LoggedInAsync()).LaunchAsync());
        // The Downloaded tab is the default even before any refresh.
        Assert.Equal(ProjectsTypeTab.Downloaded, page.CurrentTab);

        // The assigned list is filled only by this refresh.
        await page.RefreshAssignedProjectsCommand.ExecuteAsync();

        Assert.Equal(new[] { "North Tower", "South Hall" }, page.AssignedProjects.Select(p => p.ProjectName));
        Assert.False(page.IsRefreshingAssignedProjectsNow);
        Assert.False(page.AssignedErrorDisplayData.IsVisible);
    }

    [Fact]
    public async Task DownloadMovesTheProjectToTheDownloadedList()
    {
        var (app, page) = await DownloadedAsync();

        // A downloaded project leaves the assigned list.
        Assert.DoesNotContain(page.AssignedProjects, p => p.ProjectId == NorthTower);
        Assert.True(Row(page).IsMenuVisible);
        Assert.Equal("Tower A", Row(page).BuildingName);
        Assert.False(page.DownloadedErrorDisplayData.IsVisible);
        // Reading through the service checks that the download was stored on the device, not just
        // shown on the page.
        Assert.Contains(await app.Ioc.Resolve<IProjectsService>().GetDownloadedProjectsAsync(), p => p.ProjectId == NorthTower && p.IsDownloaded);
    }

    [Fact]
    public async Task SyncUploadsALocalChange()
    {
        var (app, page) = await DownloadedAsync();
        var items = app.Ioc.Resolve<IPenetrationService>();
        // The edit is saved through the service rather than through the details page, so only the
        // sync can carry it to the server.
        var item = await items.GetPenetrationFullById(181, "pen-181");
        item.PenetrationLabel = "P-1 sealed";
        await items.SaveAsync(item);

        // The cast gives access to an ExecuteAsync that takes a ProjectInfo, so the test can await
        // the command itself.
        await ((IMvxAsyncCommand<ProjectInfo>)page.SyncCommand).ExecuteAsync(Row(page).ProjectDetails);

        // The sync keeps running after the command returns, so both flags must clear before the
        // test goes on.
        await ViewModelApp.Until(() => !Row(page).IsSyncing && !page.IsAnySynced, "the sync to finish");
        await ViewModelApp.Until(() => server.OnServer<PenetrationEntity>(NorthTower).Any(p => p.PenetrationLabel == "P-1 sealed"), "the upload");
        Assert.Empty(app.Dialogs.Alerts);
    }

    [Fact]
    public async Task DetailsOpenTheProjectDetailsPage()
    {
        var (app, page) = await DownloadedAsync();

        await page.DetailCommand.ExecuteAsync(Row(page).ProjectDetails);

        var details = app.Top<ProjectDetailsPageViewModel>();
        Assert.Equal(("North Tower", "Tower A", "Springfield"), (details.ProjectName, details.Building, details.City));
        Assert.Equal(("Building", "Floor", "Room"), (details.Level1, details.Level2, details.Level3));
        Assert.Equal(app.Text.GetText("ProjectDetailsText"), details.Title);
    }

    [Fact]
    public async Task RemoveAsksAndDeletesTheProject()
    {
        var (app, page) = await DownloadedAsync();

        // RecordingDialogs answers yes by default, so the deletion goes ahead.
        await ((IMvxAsyncCommand<ProjectInfo>)page.RemoveCommand).ExecuteAsync(Row(page).ProjectDetails);

        // The confirm dialog has an empty title, hence the leading ": "; Last takes the most
        // recent confirm.
        Assert.Equal(": " + string.Format(app.Text.GetText("ConfirmDeleteProjectText"), "North Tower"), app.Dialogs.Confirms.Last());
        await ViewModelApp.Until(() => !page.DownloadedProjects.Any(), "the project to go");
        // With no downloaded project left, the empty-list notice is shown.
        Assert.True(page.DownloadedErrorDisplayData.IsVisible);
        Assert.Empty(await app.Ioc.Resolve<IProjectsService>().GetDownloadedProjectsAsync());
    }

    [Fact]
    public async Task SelectOpensTheTopHierarchyLevel()
    {
        var (app, page) = await DownloadedAsync();

        // Selection takes the row's view model, not its ProjectDetails.
        await page.ProjectSelectedCommand.ExecuteAsync(Row(page));

        var hierarchy = app.Top<HierarchyValueListPageViewModel>();
        // HierarchyValues can still be null right after navigation, hence the ?. and the == true
        // check.
        await ViewModelApp.Until(() => hierarchy.HierarchyValues?.Any() == true, "the hierarchy values");
        Assert.Equal(new[] { "Tower A" }, hierarchy.HierarchyValues.Select(v => v.Title));
    }
}
