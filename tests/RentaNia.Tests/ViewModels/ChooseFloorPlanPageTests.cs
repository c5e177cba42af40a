/*
 * Follows a new item's Marker tab from no plan to a placed marker. AddMarker opens
 * ChooseFloorPlanPageViewModel; selecting its only plan and pressing Done returns to the details
 * page. The marker view model then shows that plan and writes the marker's coordinates and plan id
 * into the item.
 */
using System.Linq;
using System.Threading.Tasks;
using Models.Service;
using RentaNia.Tests.Networking;
using ViewModels;
using ViewModels.SubViewModels;
using ViewModels.SubViewModels.ItemDetailsViewModels;
using ViewModels.SubViewModels.ItemsViewModel;
using Xunit;

namespace RentaNia.Tests.ViewModels;

/// <summary>A new item's marker tab: the floor plan is chosen on its own page, then the marker is placed on it.</summary>
[Collection(ServerCollection.Name)]
public class ChooseFloorPlanPageTests
{
    [Fact]
    public async Task TheChosenPlanIsShownAndTakesTheItemsMarker()
    {
        var (app, page) = await ViewModelApp.RoomAsync();
        var details = await app.NewItemAsync(page);
        details.ChangeTabCommand.Execute(ItemDetailsTypeTab.Marker);
        var marker = (ItemDetailsMarkerViewModel)details.ItemDetailsMarkerViewModel;
        var plan = (FloorPlanViewModel)marker.FloorPlanViewModel;
        Assert.True(marker.IsAbleToAddFloorPlan);
        Assert.Equal(ErrorDisplayDataType.NoMarker, marker.ErrorDisplayData.ErrorType);
        Assert.Null(plan.SelectedFloorPlan);

        await marker.AddMarkerCommand.ExecuteAsync();
        var choose = app.Top<ChooseFloorPlanPageViewModel>();
        var plans = (ChooseFloorPlanSectionViewModel)choose.ChooseFloorPlanSectionViewModel;
        Assert.Equal(details.Title, choose.Title);
        // Exactly one plan is offered, and none is selected yet.
        Assert.Equal(new[] { ("level-1.png", false) }, plans.Source.Select(v => (v.Value, v.IsSelected)));

        plans.SelectedValueChangedCommand.Execute(plans.Source.Single());
        Assert.Equal("level-1.png", plans.SelectedValue);
        await choose.DoneCommand.ExecuteAsync();

        Assert.Same(details, app.Navigation.TopViewModel);
        // The chosen plan reaches the marker tab after Done returns, so the test polls until
        // adding a plan is no longer offered.
        await ViewModelApp.Until(() => !marker.IsAbleToAddFloorPlan, "the chosen plan");
        Assert.Equal("level-1.png", plan.SelectedFloorPlan.FloorPlan.FileName);
        Assert.False(marker.ErrorDisplayData.IsVisible);

        await plan.SetCoordinatesToSelectedMarker("30,40,30,40");
        // The coordinate string is stored unchanged, and FloorPlanEntityId becomes the chosen
        // plan's id.
        Assert.Equal(("30,40,30,40", 171L), (details.Penetration.Coordinates, details.Penetration.FloorPlanEntityId));
        Assert.True(marker.IsMarkerExists);
    }
}
