/*
 * Drives a new item's photo flow through the headless Forms app. A PNG is written into a fresh
 * folder that RENTANIA_PHOTOS names, and Room 101's items page is reached with FormsApp.RoomAsync.
 * The test then adds an item, picks the photo from the camera page's gallery, chooses its type and
 * saves offline. Finally it reads the stored item back from the repository. The variable is set
 * before the launch and cleared in a finally block, so it is unset again whether or not the test
 * passes.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DataAccess.Database.Repositories;
using DataAccess.Interfaces;
using RentaNia.Controls;
using RentaNia.Controls.ItemsPage;
using RentaNia.Tests.Networking;
using RentaNia.Tests.ViewModels;
using RentaNia.Views;
using Xamarin.Forms;
using Xunit;

namespace RentaNia.Tests.App;

/// <summary>A photo for a new item, from the camera page's gallery (the folder RENTANIA_PHOTOS names), typed and stored.</summary>
[Collection(ServerCollection.Name)]
public class PhotoTests
{
    [Fact]
    public async Task APhotoPickedOnTheCameraPageIsStoredWithTheTypeChosenForIt()
    {
        var photos = TestEnvironment.NewFolder();
        // The PNG bytes are kept so the stored file can be compared with them byte for byte at the
        // end.
        var photo = Server.Placeholders.Png(64, 48);
        File.WriteAllBytes(Path.Combine(photos, "wall.png"), photo);
        Environment.SetEnvironmentVariable("RENTANIA_PHOTOS", photos);
        try
        {
            var (app, items) = await FormsApp.RoomAsync();
            // This is changed after RoomAsync has returned and before the add button is tapped, so
            // it holds for the add flow below but not for the launch.
            app.App.Settings.IsTakePhotoByAddingItemEnabled = false;
            // Single() requires exactly one list control on the page, and Find then searches only
            // inside it for btnAddItem.
            var list = FormsApp.Descendants(items).OfType<ItemsListSectionControl>().Single();
            FormsApp.Tap(FormsApp.Find<Button>(list, "btnAddItem"));
            var details = await app.ShownAsync<ItemDetailsPage>(items);
            await ViewModelApp.Until(() => details.ViewModel.Title != null, "the new item");

            // The TabButton itself is not tapped; its Content is the element that takes the tap.
            FormsApp.Tap(FormsApp.Find<TabButton>(details, "btnPhotoTab").Content);
            FormsApp.Tap(FormsApp.Find<Button>(details, "btnAddPhoto"));
            // The camera's gallery button (its platform renderer runs the page's command).
            var camera = await app.ShownAsync<CameraPage>(details);
            await camera.OpenGalleryCommand.ExecuteAsync();
            var type = await app.ShownAsync<SelectImageTypePage>(camera);
            FormsApp.Tap(FormsApp.Find<Button>(type, "btnAddPostInstall"));
            // The wait needs both the return to the details page and the image in NewImages,
            // because the page can be back before the photo is attached.
            await ViewModelApp.Until(() => app.CurrentPage == details && details.ViewModel.ItemDetailsPhotoViewModel.NewImages.Any(), "the photo on the item");

            await app.SaveOfflineAsync(details);
            var saved = details.ViewModel.Penetration;
            var stored = await app.App.Ioc.Resolve<IPenetrationRepository>().GetPenetrationFullById(saved.Id.Value, saved.LocalUniqueId);
            var image = Assert.Single(stored.PenetrationImages);
            Assert.Equal("POST", image.ImageCategory);
            // image.Path is resolved through the local storage provider, and the file must equal
            // the PNG written at the start.
            Assert.Equal(photo, File.ReadAllBytes(app.App.Ioc.Resolve<ILocalStorageProvider>().GetFullPath(image.Path)));
        }
        finally
        {
            // This runs even when an assertion fails, so the folder setting does not outlive the
            // test.
            Environment.SetEnvironmentVariable("RENTANIA_PHOTOS", null);
        }
    }
}
