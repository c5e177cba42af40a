/*
 * Drives Room 101's items page through its view models against the shared server fixture. Each
 * test reaches the page through RoomAsync, which downloads North Tower, walks the hierarchy lists
 * and waits for the page to load. The list test seeds three items on the device before the page
 * opens, so they are part of its first load, then re-sorts them. The floor-plan test switches
 * sections with ChangeSectionCommand and adds an item from a placed marker. The copy test copies
 * item 181 and polls the server until sync has delivered the copies.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using RentaNia.Tests.Networking;
using ViewModels;
using ViewModels.SubViewModels;
using ViewModels.SubViewModels.ItemsViewModel;
using Xunit;
using static RentaNia.Tests.ViewModels.ViewModelApp;

namespace RentaNia.Tests.ViewModels;

/// <summary>The items page of Room 101: the list and its sorting, the floor-plan and marker sections, copying an item.</summary>
[Collection(ServerCollection.Name)]
public class ItemsPageTests
{
    /// <summary>
    /// Shared through the xUnit collection; used here only to look up what the server holds.
    /// </summary>
    private readonly ServerFixture server;

    public ItemsPageTests(ServerFixture server) => this.server = server;

    [Fact]
    public async Task TheListShowsTheRoomsItemsAndSortsThemByTheChosenOrder()
    {
        // The callback runs after the hierarchy opens but before Room 101's items page does, so
        // the page's first load already contains these items.
        var (app, page) = await RoomAsync(async app =>
        {
            // S-10 gets a product id, S-2 only a product name and S-3 neither; the main-product
            // order expected below puts them in exactly that order.
            await app.SaveItemAsync("S-10", i => i.ProductId = 152);
            await app.SaveItemAsync("S-2", i => i.ProductName = "Foam");
            await app.SaveItemAsync("S-3");
        });
        var list = List(page);
        // Keeps only the three seeded titles, because the room also holds other items such as 181;
        // it reads CurrentItems on each call, so it sees the list after a re-sort.
        string[] Ours() => list.CurrentItems.Select(i => i.Title).Where(t => t is "S-2" or "S-3" or "S-10").ToArray();

        // The room's single category comes first and the all-items entry last.
        Assert.Equal(new[] { "Fire stopping", app.Text.GetText("AllItemsLabel") }, page.Categories.Select(c => c.CategoryName));
        Assert.Equal((1L, ItemsSectionType.List), (page.SelectedCategory.CategoryId, page.CurrentSection));
        Assert.Equal(list.CurrentItems.Count, list.ItemsCount);
        Assert.Contains(list.CurrentItems, i => i.PenetrationInfo.Id == 181);
        // The default order compares the numeric parts as numbers, so S-2 comes before S-10; an
        // ordinal string sort would put S-10 first.
        Assert.Equal(new[] { "S-2", "S-3", "S-10" }, Ours());

        // Setting CurrentOrdering re-sorts CurrentItems at once, so the next assertion needs no
        // wait.
        list.CurrentOrdering = list.OrderingItems.Single(o => o.OrderType == OrderType.MainProduct);
        Assert.Equal(new[] { "S-10", "S-2", "S-3" }, Ours());
    }

    [Fact]
    public async Task TheFloorPlanSectionOffersTheRoomsPlanAndAMarkerPlacedOnItAddsAnItemThere()
    {
        var (app, page) = await RoomAsync();

        // After the switch, the section's view model must exist; IsType fails the test if it is
        // null.
        page.ChangeSectionCommand.Execute(ItemsSectionType.FloorPlans);
        var plans = Assert.IsType<ChooseFloorPlanSectionViewModel>(page.ChooseFloorPlanSectionViewModel);
        // The room has one plan, already selected, and its name becomes the floor-plan tab's
        // title.
        Assert.Equal(new[] { ("level-1.png", true) }, plans.Source.Select(v => (v.Value, v.IsSelected)));
        Assert.Equal("level-1.png", page.FloorPlanTabTitle);

        page.ChangeSectionCommand.Execute(ItemsSectionType.Markers);
        var markers = Assert.IsType<MarkersSectionViewModel>(page.MarkersSectionViewModel);
        var plan = Assert.IsType<FloorPlanViewModel>(markers.FloorPlanViewModel);
        Assert.Equal(ItemsSectionType.Markers, page.CurrentSection);
        // Item 181 already has a marker on this plan.
        Assert.Contains(plan.Markers, m => m.Id == 181);

        // The same coordinate string must arrive unchanged on the new item.
        await plan.SetCoordinatesToSelectedMarker("10,20,10,20");
        // A placed marker shows the control panel, and adding an item from it hides the panel
        // again.
        Assert.True(markers.IsShowControlPanel);
        await markers.AddItemCommand.ExecuteAsync();

        var details = app.Top<ItemDetailsPageViewModel>();
        Assert.Equal(app.Text.GetText("NewItemHeader"), details.Title);
        // The new item carries the marker's coordinates, the plan's entity id and the page's
        // current category.
        Assert.Equal(("10,20,10,20", 171L, 1L), (details.Penetration.Coordinates, details.Penetration.FloorPlanEntityId, details.Penetration.CategoryId));
        Assert.False(markers.IsShowControlPanel);
    }

    [Fact]
    public async Task CopyingAnItemListsTheCopiesAndSendsThemToTheServer()
    {
        var (_, page) = await RoomAsync();
        var list = List(page);
        // The titles are taken before copying, so the copies are found afterwards as the set
        // difference.
        var before = list.CurrentItems.Select(i => i.Title).ToList();
        list.SelectedItem = list.CurrentItems.Single(i => i.PenetrationInfo.Id == 181);

        // The argument is the number of copies to make.
        await list.CopyItemDialogPageViewModel.CopyItemCommand.ExecuteAsync(2);

        // Copies are labelled "(n)" and the original's label, n counting on from earlier copies.
        var copies = list.CurrentItems.Select(i => i.Title).Except(before).ToList();
        Assert.Equal(2, copies.Count);
        Assert.All(copies, c => Assert.Matches(@"^\(\d+\)" + Regex.Escape(list.SelectedItem.Title) + "$", c));
        foreach (var copy in copies)
            await UntilOnServer(server, p => p.PenetrationLabel == copy && p.HierarchyLevelThreeId == 143, "the copies on the server");
    }
}
