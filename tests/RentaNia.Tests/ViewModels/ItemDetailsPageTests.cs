using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using DataAccess.Database.Repositories;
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
/// An item's details: its four tabs; saving, which a bad label stops and a good one completes; a QR
/// code scanned from the QR tab (a scan that is no app QR code is offered again), and a stored code that
/// is none.
/// </summary>
[Collection(ServerCollection.Name)]
public class ItemDetailsPageTests
{
    private readonly ServerFixture server;

    public ItemDetailsPageTests(ServerFixture server) => this.server = server;

    [Fact]
    public async Task TheTabsShowTheItemsInfoQrCodePhotosAndMarker()
    {
        var (app, page) = await RoomAsync();
        var details = await app.OpenItemAsync(page, 181);

        Assert.Equal(ItemDetailsTypeTab.Info, details.CurrentTab);
        Assert.StartsWith("P-1", details.Title);
        Assert.True(details.IsSaveEnabled);
        Assert.Equal(("Sealant", "Approval EI 90", "Collar"), (Detail(details, "Main product"), Detail(details, "Approval"), Detail(details, "Product 1")));
        Assert.Equal(("Concrete", "Fire stopping", "Room 101"), (Detail(details, "Wall type"), Detail(details, "Category"), Detail(details, "Location")));

        details.ChangeTabCommand.Execute(ItemDetailsTypeTab.QrCode);
        // The QR tab shows the same code the server holds for item 181.
        Assert.Equal((ItemDetailsTypeTab.QrCode, server.OnServer<PenetrationEntity>(NorthTower).Single(p => p.Id == 181).QrCode), (details.CurrentTab, details.ItemDetailsQrCodeViewModel.QrCode));

        details.ChangeTabCommand.Execute(ItemDetailsTypeTab.Photo);
        var photos = (ItemDetailsPhotoViewModel)details.ItemDetailsPhotoViewModel;
        // One image view model is expected for each image the server holds for item 181.
        Assert.Equal(server.OnServer<PenetrationImageEntity>(NorthTower).Count(i => i.PenetrationId == 181), photos.ImageViewModels.Count);
        Assert.Contains(photos.ImageViewModels, p => (p.CategoryType, p.CategoryText) == (ImageCategory.Pre, app.Text.GetText("PreInstall")));
        Assert.True(photos.SelectedImage.IsActive);

        details.ChangeTabCommand.Execute(ItemDetailsTypeTab.Marker);
        var marker = (ItemDetailsMarkerViewModel)details.ItemDetailsMarkerViewModel;
        // Item 181 already has a marker, so the tab offers no floor plan to add.
        Assert.True(marker.IsMarkerExists && !marker.IsAbleToAddFloorPlan);
        Assert.Equal("level-1.png", marker.FloorPlanViewModel.SelectedFloorPlan.FloorPlan.FileName);
    }

    [Fact]
    public async Task SaveRefusesAnEmptyOrTakenLabelAndStoresAndSendsAGoodOne()
    {
        var (app, page) = await RoomAsync();
        // Item 181's title is an existing label; the loop below tries it in upper case, so a label
        // that differs only by case is still refused.
        var taken = List(page).CurrentItems.Single(i => i.PenetrationInfo.Id == 181).Title;
        var items = app.Ioc.Resolve<IPenetrationService>();
        // Counts the items stored under level-three value 143, where a new item from this page is
        // expected to land; it is re-read after each refused save.
        Task<int> Stored() => items.GetPenetrationInfoList(NorthTower, new List<long> { 1 }, 143).ContinueWith(t => t.Result.Count);
        var stored = await Stored();
        var details = await app.NewItemAsync(page);
        var info = (ItemDetailsInfoViewModel)details.ItemDetailsInfoViewModel;
        Assert.Equal(app.Text.GetText("NewItemHeader"), details.Title);

        foreach (var label in new[] { " ", taken.ToUpper() })
        {
            // Clearing the flag first makes the Until below wait for this round's error, not one
            // left over from the previous label.
            info.IsItemLabelInValid = false;
            info.ItemLabel = label;
            await details.SaveCommand.ExecuteAsync();

            Assert.Same(details, app.Navigation.TopViewModel);
            await Until(() => info.IsItemLabelInValid, "the label error");
            Assert.Equal(app.Text.GetText("InvalidItemLabel"), info.ErrorItemLabel);
            // An unchanged count shows the refused save stored nothing.
            Assert.Equal(stored, await Stored());
        }

        var good = Unique("New");
        info.ItemLabel = good;
        await details.SaveCommand.ExecuteAsync();

        Assert.Same(page, app.Navigation.TopViewModel);
        await Until(() => List(page).CurrentItems.Any(i => i.Title == good), "the new item in the list");
        // The new item is first found in the list, then among the server's live records under 143.
        await UntilOnServer(server, p => p.PenetrationLabel == good && p.HierarchyLevelThreeId == 143, "the new item on the server");
    }

    [Fact]
    public async Task AnItemStoredWithACodeThatIsNoAppCodeOpensOnTheNoCodeView()
    {
        var (app, page) = await RoomAsync(async app =>
        {
            var items = app.Ioc.Resolve<IPenetrationRepository>();
            var item = await items.GetByIdAsync(181);
            // The code is written straight to the local repository before the page opens, so it
            // never passes the scanner's check.
            item.QrCode = "QR1";
            await items.UpdateAsync(item);
        });
        var qr = (ItemDetailsQrCodeViewModel)(await app.OpenItemAsync(page, 181)).ItemDetailsQrCodeViewModel;

        await Until(() => qr.ErrorDisplayData.IsVisible, "the no-code view for the stored code", 10);
    }

    [Fact]
    public async Task ScanningFromTheQrTabAssignsTheCodeAndTheSavedItemCarriesIt()
    {
        var (app, page) = await RoomAsync();
        var details = await app.NewItemAsync(page);
        var (label, code) = (Unique("QR"), UniqueQrCode());
        details.ItemDetailsInfoViewModel.ItemLabel = label;
        var qr = (ItemDetailsQrCodeViewModel)details.ItemDetailsQrCodeViewModel;
        // A new item has no code yet, so the QR tab starts on the no-code view.
        Assert.True(qr.ErrorDisplayData.IsVisible);

        await qr.ScanQrCommand.ExecuteAsync();
        var scanner = app.Top<AddQrCodePageViewModel>();
        // A scan that is no app QR label brings one confirm dialog, and the scanner keeps
        // analyzing so the user can scan again.
        await scanner.CodeScanCommand.ExecuteAsync("https://example.org/not-a-label");
        Assert.Single(app.Dialogs.Confirms);
        Assert.True(scanner.IsAnalyzing);

        // A well-formed label for the code closes the scanner and returns to the details.
        await scanner.CodeScanCommand.ExecuteAsync(app.QrLabel(code));
        Assert.Same(details, app.Navigation.TopViewModel);
        // The code is assigned asynchronously, so the test waits until it is set and the tab is no
        // longer busy.
        await Until(() => qr.QrCode == code && !qr.IsBusy, "the scanned code on the item");
        Assert.False(qr.ErrorDisplayData.IsVisible);

        await details.SaveCommand.ExecuteAsync();
        Assert.Same(page, app.Navigation.TopViewModel);
        await UntilOnServer(server, p => p.PenetrationLabel == label && p.QrCode == code, "the item with its code on the server");
    }
}
