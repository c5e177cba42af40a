using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using DataAccess.Database.Repositories;
using Mapsui.Layers;
using Mapsui.UI.Forms;
using Models;
using Models.Synchronization;
using RentaNia.Controls;
using RentaNia.Controls.FloorPlans;
using RentaNia.Controls.ItemsPage;
using RentaNia.Tests.Networking;
using RentaNia.Tests.ViewModels;
using RentaNia.Views;
using ViewModels.SubViewModels;
using Xamarin.Forms;
using Xunit;
using Point = Mapsui.Geometries.Point;

namespace RentaNia.Tests.App;

/// <summary>The items page's floor plan: its tiles, and a marker placed and moved by touch that a new item keeps.</summary>
[Collection(ServerCollection.Name)]
public class FloorPlanTests
{
    private const long Level1Plan = 171;
    private const double East = 2_600_000, North = 1_200_000;
    private readonly ServerFixture server;

    public FloorPlanTests(ServerFixture server) => this.server = server;

    [Fact]
    public async Task AMarkerLongPressedOntoAPlanWithAnOffsetExtentAndDraggedIsStoredWhereTheFingerLeftIt()
    {
        // The plan drawn in national grid coordinates, its lower-left corner far from the origin,
        // with the items on it.
        var store = server.Server.Store;
        var plan = store.FloorPlans[Level1Plan];
        var placed = store.Projects[ViewModelApp.NorthTower].Live<PenetrationEntity>().Where(p => p.FloorPlanEntityId == Level1Plan && !string.IsNullOrEmpty(p.Coordinates)).ToList();
        var seeded = (plan.Dimension, placed.Select(p => p.Coordinates).ToList());
        lock (store.Gate)
        {
            plan.Dimension = new Dimension { Width = 400, Height = 300, LowerLeftX = East, LowerLeftY = North };
            foreach (var item in placed)
                item.Coordinates = string.Join(",", Parse(item.Coordinates).Select((c, i) => c + (i % 2 == 0 ? East : North)).Select(c => c.ToString(CultureInfo.InvariantCulture)));
        }
        try
        {
            var (app, page) = await FormsApp.RoomAsync();
            var markers = FormsApp.Find<MarkersSectionControl>(page, "pgMarkersSectionControl");
            var section = FormsApp.Find<IconColoredButton>(page, "btnMarkers");
            section.TapCommand.Execute(section.TapCommandParameter);
            var control = Assert.IsType<TiledFloorPlanControl>(FormsApp.Find<FloorPlanControlSelector>(markers, "ctrlFloorPlan").Content);
            var map = control.FindByName<MapView>("tiledControl");
            var viewport = map.Viewport;
            var floorPlan = (FloorPlanViewModel)control.BindingContext;

            // The whole plan is in view, under its tiles from the file the project download fetched.
            Assert.Equal(East + 200, viewport.Center.X, 6);
            Assert.Equal(North + 150, viewport.Center.Y, 6);
            Assert.NotEmpty(map.Map.Layers.OfType<TileLayer>().Single().GetFeaturesInView(viewport.Extent, viewport.Resolution));

            // What the floor plan reports once a marker is in place (the page's add-item panel follows it).
            string added = null;
            floorPlan.SelectedMarkerAdded += (sender, coordinates) => added = coordinates;

            // A long press: the finger stays down until the timer places the marker.
            var pressed = viewport.WorldToScreen(East + 300, North + 200);
            map.SimulateTouchStarted(pressed);
            await ViewModelApp.Until(() => added != null, "the long press to place a marker");
            map.SimulateTouchEnded(pressed);
            // The line's end, where the pin sits, a few plan units off its start.
            AssertCoordinates(new[] { East + 300, North + 200, East + 305, North + 205 }, Parse(added));

            // The pin dragged 30 screen units right and 30 up; the line's start stays.
            added = null;
            var pin = viewport.WorldToScreen(East + 305, North + 205);
            var to = new Point(pin.X + 30, pin.Y - 30);
            map.SimulateTouchStarted(pin);
            map.SimulateTouchMove(new Point(pin.X + 15, pin.Y - 15));
            map.SimulateTouchMove(to);
            map.SimulateTouchEnded(to);
            await ViewModelApp.Until(() => added != null, "the dragged marker");
            var end = viewport.ScreenToWorld(to);
            var expected = new[] { East + 300, North + 200, end.X, end.Y };
            AssertCoordinates(expected, Parse(added));

            // A new item there, saved.
            app.App.Settings.IsTakePhotoByAddingItemEnabled = false;
            FormsApp.Tap(FormsApp.Find<Button>(markers, "btnAddItem"));
            var details = await app.ShownAsync<ItemDetailsPage>(page);
            await ViewModelApp.Until(() => details.ViewModel.Title != null, "the new item");
            await app.SaveOfflineAsync(details);

            var saved = details.ViewModel.Penetration;
            var stored = await app.App.Ioc.Resolve<IPenetrationRepository>().GetPenetrationFullById(saved.Id.Value, saved.LocalUniqueId);
            AssertCoordinates(expected, Parse(stored.Coordinates));
            Assert.Equal(Level1Plan, stored.FloorPlanEntityId);
        }
        finally
        {
            lock (store.Gate)
            {
                plan.Dimension = seeded.Dimension;
                for (var i = 0; i < placed.Count; i++)
                    placed[i].Coordinates = seeded.Item2[i];
            }
        }
    }

    private static double[] Parse(string coordinates) => coordinates.Split(',').Select(c => double.Parse(c, CultureInfo.InvariantCulture)).ToArray();

    private static void AssertCoordinates(double[] expected, double[] actual)
    {
        Assert.Equal(expected.Length, actual.Length);
        for (var i = 0; i < expected.Length; i++)
            Assert.True(Math.Abs(expected[i] - actual[i]) < 1e-6, $"coordinate {i}: expected {string.Join(", ", expected)}, was {string.Join(", ", actual)}");
    }
}
