/*
 * Opens the toolbar's search pages from Room 101's items page and follows their results. The text
 * test checks the no-result state, then opens a hierarchy result and an item result in turn,
 * closing the items page in between so the search page is back on top. The QR test seeds an item
 * with a fresh code, then scans an unknown code and that code through the scanner page; each scan
 * opens its own results page.
 */
using System.Linq;
using System.Threading.Tasks;
using Models.Service;
using MvvmCross.Commands;
using RentaNia.Tests.Networking;
using ViewModels;
using ViewModels.SubViewModels.SearchViewModel;
using Xunit;
using static RentaNia.Tests.ViewModels.ViewModelApp;

namespace RentaNia.Tests.ViewModels;

/// <summary>
/// The toolbar's searches over the downloaded data: by text, where a level and an item found open
/// their pages, and by a scanned QR code, which lists the items that carry it.
/// </summary>
[Collection(ServerCollection.Name)]
public class SearchPageTests
{
    [Fact]
    public async Task SearchListsWhatMatchesAndATappedResultOpensItsPage()
    {
        var (app, page) = await RoomAsync();
        // The label is kept so it can be searched for later.
        var label = List(page).CurrentItems.Single(i => i.PenetrationInfo.Id == 181).Title;
        // The cast makes the command awaitable.
        await ((IMvxAsyncCommand)page.NavigateToSearchPageCommand).ExecuteAsync();
        var search = app.Top<SearchPageViewModel>();
        Assert.Equal(app.Text.GetText("SearchLabel"), search.Title);
        Assert.True(search.IsHintVisible);

        // ErrorType tells the no-result case apart from other notices.
        await search.SearchCommand.ExecuteAsync("no such text");
        Assert.Equal(ErrorDisplayDataType.NoSearchResult, search.ErrorDisplayData.ErrorType);
        Assert.Empty(search.SearchItems);

        // The text matches inside a title, so other levels can match too; the result is picked by
        // its title.
        await search.SearchCommand.ExecuteAsync("oom 1");
        var room = search.SearchItems.OfType<HierarchySearchResultViewModel>().Single(r => r.Title == "Room 101");
        Assert.False(search.ErrorDisplayData.IsVisible);
        await search.ItemTappedCommand.ExecuteAsync(room);
        // Loaded waits until the page's own loading has finished.
        var items = await Loaded(app.Top<ItemsPageViewModel>());
        Assert.Equal("Room 101", items.Title);
        Assert.Contains(List(items).CurrentItems, i => i.PenetrationInfo.Id == 181);

        // Closing the page brings back the search page with its state kept.
        await items.Close();
        await search.SearchCommand.ExecuteAsync(label);
        var item = search.SearchItems.OfType<ItemSearchResultViewModel>().Single(i => i.ItemSearchResult.Id == 181);
        await search.ItemTappedCommand.ExecuteAsync(item);
        Assert.Equal(label, app.Top<ItemDetailsPageViewModel>().Title);
    }

    [Fact]
    public async Task SearchByQrListsTheItemsWithTheScannedCodeAndOpensOne()
    {
        // A fresh code, so items that earlier tests tagged do not match.
        var code = UniqueQrCode();
        var (app, page) = await RoomAsync(app => app.SaveItemAsync("Q-2", i => i.QrCode = code));

        await page.NavigateToQrCodePageCommand.ExecuteAsync();
        var scanner = app.Top<QrCodePageViewModel>();

        // A code that no item carries.
        await scanner.CodeScanCommand.ExecuteAsync(app.QrLabel("ZZ0000000000"));
        var nothing = app.Top<SearchByQrPageViewModel>();
        await Until(() => nothing.ErrorDisplayData.ErrorType == ErrorDisplayDataType.NoQrCodeFound, "the no-result notice");
        Assert.Empty(nothing.Items);
        await nothing.Close();
        // After the results page closes, the scanner goes back to analysing.
        Assert.True(scanner.IsAnalyzing);

        await scanner.CodeScanCommand.ExecuteAsync(app.QrLabel(code));
        var found = app.Top<SearchByQrPageViewModel>();
        await Until(() => found.Items.Any(), "the search result");
        var item = Assert.Single(found.Items);
        // The result's title joins the category name and the item label.
        Assert.Equal("Fire stopping Q-2", item.Title);

        await found.ItemTappedCommand.ExecuteAsync(item);
        var opened = app.Top<ItemDetailsPageViewModel>();
        Assert.Equal(("Q-2", code), (opened.Title, opened.ItemDetailsQrCodeViewModel.QrCode));
    }
}
