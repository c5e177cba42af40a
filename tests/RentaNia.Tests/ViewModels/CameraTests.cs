/*
 * Walks a new item's Photo tab through the camera, photo-type and edit pages by executing their
 * commands and reading each page with Top. After every close the navigation stack is checked. The
 * first test saves the item and polls the server until the item and its PRE photo appear. The
 * second feeds the gallery from a folder named in RENTANIA_PHOTOS and clears that variable in
 * finally, so later tests see no gallery folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Models;
using Models.Service;
using RentaNia.Tests.Networking;
using RentaNia.Tests.SyncMachine;
using ViewModels;
using ViewModels.SubViewModels.ItemDetailsViewModels;
using Xunit;
using static RentaNia.Tests.ViewModels.ViewModelApp;

namespace RentaNia.Tests.ViewModels;

/// <summary>
/// Photos of a new item through the camera page: taken or picked from the gallery, edited, typed
/// (pre/post install) or retaken, then sent with the saved item.
/// </summary>
[Collection(ServerCollection.Name)]
public class CameraTests
{
    private readonly ServerFixture server;

    public CameraTests(ServerFixture server) => this.server = server;

    /// <summary>A 1x1 PNG in a folder of its own, as the camera or the gallery leaves a photo.</summary>
    private static string Photo()
    {
        // A new folder per photo means a gallery pointed at that folder sees only this file.
        var path = Path.Combine(TestEnvironment.NewFolder(), "site.png");
        File.WriteAllBytes(path, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg=="));
        return path;
    }

    /// <summary>
    /// Opens a room's items page, starts a new item, labels it and switches to the Photo tab; the
    /// cast assumes that tab's sub view model is an ItemDetailsPhotoViewModel.
    /// </summary>
    private static async Task<(ViewModelApp, ItemDetailsPageViewModel, ItemDetailsPhotoViewModel)> NewItemAsync(string label)
    {
        var (app, page) = await RoomAsync();
        var details = await app.NewItemAsync(page);
        details.ItemDetailsInfoViewModel.ItemLabel = label;
        details.ChangeTabCommand.Execute(ItemDetailsTypeTab.Photo);
        return (app, details, (ItemDetailsPhotoViewModel)details.ItemDetailsPhotoViewModel);
    }

    /// <summary>What the type page's view does once a type is tapped: it closes the camera and itself.</summary>
    private static async Task CloseCameraAsync(ViewModelApp app)
    {
        // The camera is searched in the whole stack because the type page sits above it; closing
        // it first leaves the type page on top for the next Close.
        await app.Navigation.Close(app.Navigation.ViewModelStack.OfType<CameraViewModel>().Single());
        await app.Navigation.Close(app.Top<SelectImageTypePageViewModel>());
    }

    [Fact]
    public async Task ATakenPhotoIsEditedTypedAndSentWithTheSavedItem()
    {
        // A unique label lets the server lookup at the end find this run's item only.
        var (app, details, photos) = await NewItemAsync(Unique("Photo"));
        var label = details.ItemDetailsInfoViewModel.ItemLabel;
        Assert.Equal(ErrorDisplayDataType.NoPhoto, photos.ErrorDisplayData.ErrorType);
        var photo = Photo();

        await photos.AddCameraImageCommand.ExecuteAsync();
        // Taking an image with this path opens the photo-type page above the camera.
        await app.Top<CameraViewModel>().TakeImageCommand.ExecuteAsync(photo);
        var type = app.Top<SelectImageTypePageViewModel>();
        await type.EditPhotoCommand.ExecuteAsync();
        var edit = app.Top<EditPhotoPageViewModel>();
        Assert.Equal(photo, edit.ImagePath);
        await edit.DoneCommand.ExecuteAsync();
        // Done on the edit page returns to the same type page instance.
        Assert.Same(type, app.Navigation.TopViewModel);

        type.AddPreInstallCommand.Execute();
        await CloseCameraAsync(app);

        Assert.Same(details, app.Navigation.TopViewModel);
        var image = Assert.Single(photos.ImageViewModels);
        Assert.Equal((ImageCategory.Pre, true), (image.CategoryType, image.IsActive));
        // The shown photo path is set asynchronously, so the test polls for it.
        await Until(() => photos.ImagePath == image.Path, "the photo shown");
        Assert.True(photos.IsValidImage && !photos.ErrorDisplayData.IsVisible);

        await details.SaveCommand.ExecuteAsync();
        // The app's ImageCategory.Pre is stored as "PRE" on the server; the save's sync finishes
        // later, hence the polling.
        await UntilOnServer(server, p => p.PenetrationLabel == label && server.OnServer<PenetrationImageEntity>(NorthTower).Any(i => i.PenetrationId == p.Id && i.ImageCategory == "PRE"), "the item and its photo on the server");
    }

    [Fact]
    public async Task AGalleryPhotoIsTypedAndARetakenOneIsDropped()
    {
        var (app, details, photos) = await NewItemAsync(Unique("Photo"));
        // The gallery reads the folder named here, which holds exactly one photo.
        Environment.SetEnvironmentVariable("RENTANIA_PHOTOS", Path.GetDirectoryName(Photo()));
        try
        {
            await photos.AddCameraImageCommand.ExecuteAsync();
            await app.Top<CameraViewModel>().OpenGalleryCommand.ExecuteAsync();
            Assert.True(File.Exists(app.Top<SelectImageTypePageViewModel>().ImagePath));
            app.Top<SelectImageTypePageViewModel>().AddPostInstallCommand.Execute();
            await CloseCameraAsync(app);

            await photos.AddCameraImageCommand.ExecuteAsync();
            var camera = app.Top<CameraViewModel>();
            await camera.OpenGalleryCommand.ExecuteAsync();
            // Retake returns to the camera, and closing the camera drops the second photo, leaving
            // only the first, typed Post.
            await app.Top<SelectImageTypePageViewModel>().RetakePhotoCommand.ExecuteAsync();
            Assert.Same(camera, app.Navigation.TopViewModel);
            await camera.ClosePageCommand.ExecuteAsync();
        }
        finally
        {
            Environment.SetEnvironmentVariable("RENTANIA_PHOTOS", null);
        }

        Assert.Same(details, app.Navigation.TopViewModel);
        var image = Assert.Single(photos.ImageViewModels);
        // The category text is the localized PostInstall string.
        Assert.Equal((ImageCategory.Post, app.Text.GetText("PostInstall")), (image.CategoryType, image.CategoryText));
        Assert.Single(photos.NewImages);
    }
}
