/*
 * Walks North Tower's hierarchy pages from building to floor to room with
 * ViewModelApp.SelectAsync. From there it either opens a room's items or adds a room through
 * AddHierarchyValuePageViewModel. RoomsAsync is the shared path both tests start from, checking
 * each level's title and values on the way.
 */
using System.Linq;
using System.Threading.Tasks;
using RentaNia.Tests.Networking;
using ViewModels;
using Xunit;
using static RentaNia.Tests.ViewModels.ViewModelApp;

namespace RentaNia.Tests.ViewModels;

/// <summary>North Tower's hierarchy (Building / Floor / Room): walking down its lists and adding a room.</summary>
[Collection(ServerCollection.Name)]
public class HierarchyPageTests
{
    /// <summary>
    /// Each list page goes through Shown before its title or values are read.
    /// </summary>
    private static async Task<(ViewModelApp, HierarchyValueListPageViewModel)> RoomsAsync()
    {
        var (app, building) = await HierarchyAsync();
        Assert.Equal(("North Tower", true), (building.Title, building.IsAddHierarchyEnabled));
        var floors = await Shown(await app.SelectAsync<HierarchyValueListPageViewModel>(building, "Tower A"));
        Assert.Equal(("Tower A", "Level 1"), (floors.Title, floors.HierarchyValues.Single().Title));
        return (app, await Shown(await app.SelectAsync<HierarchyValueListPageViewModel>(floors, "Level 1")));
    }

    [Fact]
    public async Task EachLevelListsTheValuesUnderItsParentAndTheLastOpensTheItems()
    {
        var (app, rooms) = await RoomsAsync();
        Assert.Contains(rooms.HierarchyValues, v => v.Title == "Room 101");

        var items = await Loaded(await app.SelectAsync<ItemsPageViewModel>(rooms, "Room 101"));
        Assert.Equal("Room 101", items.Title);
        // Opening the items page is expected to leave exactly five view models on the navigation
        // stack.
        Assert.Equal(5, app.Navigation.ViewModelStack.Count);
    }

    [Fact]
    public async Task AddingARoomRefusesADuplicateNameAndListsTheNewOne()
    {
        var (app, rooms) = await RoomsAsync();
        await rooms.AddHierarchyValueCommand.ExecuteAsync();
        var add = app.Top<AddHierarchyValuePageViewModel>();
        Assert.Equal(("Level 1", string.Format(app.Text.GetText("NewHierarchyTemplate"), "room")), (add.Title, add.HierarchyValueTitle));

        // A name of spaces only cannot be added at all.
        add.HierarchyValue = "  ";
        Assert.False(add.AddHierarchyValueCommand.CanExecute());

        // The uniqueness check is expected to ignore surrounding spaces and letter case, so " room
        // 101 " clashes with "Room 101" and the page stays open showing ValueMustBeUnique.
        add.HierarchyValue = " room 101 ";
        await add.AddHierarchyValueCommand.ExecuteAsync();
        Assert.Same(add, app.Navigation.TopViewModel);
        Assert.Equal((true, app.Text.GetText("ValueMustBeUnique")), (add.IsHierarchyValueNotValid, add.HierarchyValueValidationError));

        var room = Unique("Room");
        // The trailing space is dropped, so the new room is listed under the bare unique name; the
        // list updates after the page closes, hence the polling.
        add.HierarchyValue = room + " ";
        await add.AddHierarchyValueCommand.ExecuteAsync();

        Assert.Same(rooms, app.Navigation.TopViewModel);
        await Until(() => rooms.HierarchyValues.Any(v => v.Title == room), "the new room in the list");
    }
}
