/*
 * Drives the launched Android app and checks the Xamarin.Forms renderers it creates. The first
 * test follows a new item's photo tab through the camera page's renderer, a shutter press and the
 * image type page, then back to the same item details. The second adds an Image to a shown login
 * page and removes it. Both tests use one ServerFixture through the xUnit collection, so server
 * settings such as the tutorial flag carry over between tests in that collection.
 */
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.Views;
using MvvmCross;
using RentaNia.Droid;
using RentaNia.Droid.ExtendedControls;
using RentaNia.Tests.App;
using RentaNia.Tests.Networking;
using RentaNia.Tests.ViewModels;
using RentaNia.Views;
using ViewModels;
using ViewModels.SubViewModels.ItemDetailsViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static RentaNia.Tests.ViewModels.ViewModelApp;

namespace RentaNia.Tests.Droid;

/// <summary>Renderers under the Android start, created for what is shown as Forms' Android platform creates them.</summary>
[Collection(ServerCollection.Name)]
public class RendererTests
{
    /// <summary>
    /// Shared by every test in the collection; a setting changed here stays set for the next test
    /// unless that test resets it.
    /// </summary>
    private readonly ServerFixture server;

    public RendererTests(ServerFixture server) => this.server = server;

    [Fact]
    public Task ThePhotoTakenWithTheCameraPagesButtonIsTheNewItemsPhoto() => DroidApp.WithoutSurveyAsync(server, async droid =>
    {
        var app = Joined(Mvx.IoCProvider);
        var projects = await DownloadAsync(app.Top<ProjectsPageViewModel>(), NorthTower);
        // Cleared before the item is created; the test reaches the camera through the photo tab's
        // command instead.
        app.Settings.IsTakePhotoByAddingItemEnabled = false;
        var details = await app.NewItemAsync(await app.OpenRoomAsync(await app.OpenProjectAsync(projects)));
        details.ChangeTabCommand.Execute(ItemDetailsTypeTab.Photo);
        var photos = (ItemDetailsPhotoViewModel)details.ItemDetailsPhotoViewModel;

        await photos.AddCameraImageCommand.ExecuteAsync();
        var camera = Assert.IsType<CameraPage>(droid.CurrentPage);
        var renderer = Assert.IsType<CameraPageRenderer>(Platform.GetRenderer(camera));
        // As a user waits for the preview: the camera service's capture session is running.
        var service = Assert.IsType<RentaNia.Droid.CameraControl.Camera2Api.Camera2ApiService>(typeof(CameraPageRenderer).GetField("cameraService", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(renderer));
        await droid.Until(() => service.CaptureSession != null, "the camera's preview");
        // Android views may only be touched on the main thread, so the click runs through
        // RunOnMainSync. WaitForIdleSync then lets the work it queued settle before polling.
        droid.Instrumentation.RunOnMainSync(() => renderer.FindViewById(Resource.Id.takePhotoButton).PerformClick());
        droid.Instrumentation.WaitForIdleSync();

        await droid.Until(() => droid.CurrentPage is SelectImageTypePage, "the photo's type page");
        var type = (SelectImageTypePage)droid.CurrentPage;
        // Taps the type page's btnAddPostInstall button on the main thread, which should lead back
        // to the item details.
        droid.Instrumentation.RunOnMainSync(() => FormsApp.Tap(FormsApp.Find<Button>(type, "btnAddPostInstall")));
        droid.Instrumentation.WaitForIdleSync();
        // Assert.Same requires the very view model opened earlier, not a new instance for the same
        // item.
        Assert.Same(details, Assert.IsType<ItemDetailsPage>(droid.CurrentPage).ViewModel);
        // The camera page's renderer went with the page: its preview's surface, and with it the camera, closed.
        Assert.Null(Platform.GetRenderer(camera));
        // A null SurfaceTexture shows the texture view's surface was released along with the
        // renderer.
        Assert.Null(renderer.FindViewById<TextureView>(Resource.Id.texture).SurfaceTexture);
        var photo = Android.Graphics.BitmapFactory.DecodeFile(Assert.Single(photos.NewImages).Path);
        // The saved file must decode to 1440 by 1080 pixels, width first.
        Assert.Equal((1440, 1080), (photo.Width, photo.Height));
    });

    [Fact]
    public void AViewAddedToAShownPageGetsItsRendererAndLosesItWhenRemoved()
    {
        // Tutorial marked done, so the first launch is expected to land on the login page.
        server.Settings.IsTutorialCompleted = true;
        using var droid = DroidApp.Launch(firstLaunchEver: true);
        var login = droid.Page<LoginPage>();
        // The first StackLayout in the login page's tree receives the new image.
        var layout = FormsApp.Descendants(login).OfType<StackLayout>().First();
        Assert.IsType<MaterialEntryRenderer>(Platform.GetRenderer(FormsApp.Descendants(login).OfType<Entry>().Single(e => e.StyleId == "emailEntry")));

        var image = new Image();
        // RunOnMainSync returns only after the add has run on the UI thread, so the renderer is
        // checked below without polling.
        droid.Instrumentation.RunOnMainSync(() => layout.Children.Add(image));

        var renderer = Assert.IsType<ImageCircleRenderer>(Platform.GetRenderer(image));
        // The image's native view must sit directly under the layout's native view.
        Assert.Same(Platform.GetRenderer(layout).View, renderer.View.Parent);
        droid.Instrumentation.RunOnMainSync(() => layout.Children.Remove(image));
        Assert.Null(Platform.GetRenderer(image));
        // Removal also detaches the renderer from the image, leaving Element null.
        Assert.Null(renderer.Element);
    }
}
