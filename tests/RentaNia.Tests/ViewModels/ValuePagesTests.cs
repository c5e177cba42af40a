/*
 * Edits item attributes through the value pages that open over an item's details page. TapAsync
 * opens item 181 in Room 101 and taps the named info row. The tests set values, run the page's
 * commands and, once back on the details page, read the row's shown value through Detail. Opened
 * waits before typing, because the value pages set their start value shortly after they open. The
 * last test creates a new item with a unique label and checks that it reaches the server.
 */
using System.Linq;
using System.Threading.Tasks;
using RentaNia.Tests.Networking;
using ViewModels;
using ViewModels.SectionRows;
using ViewModels.SubViewModels.ItemDetailsViewModels;
using Xunit;
using static RentaNia.Tests.ViewModels.ViewModelApp;

namespace RentaNia.Tests.ViewModels;

/// <summary>
/// An item's attributes through the value pages: a list value is chosen, a free text is entered,
/// and a list that takes new values gets one added (a value it already has is refused).
/// </summary>
[Collection(ServerCollection.Name)]
public class ValuePagesTests
{
    /// <summary>
    /// Used only by the last test.
    /// </summary>
    private readonly ServerFixture server;

    public ValuePagesTests(ServerFixture server) => this.server = server;

    /// <summary>P-1's details, with the row titled so tapped.</summary>
    private static async Task<(ViewModelApp, ItemDetailsPageViewModel)> TapAsync(string row)
    {
        var (app, page) = await RoomAsync();
        var details = await app.OpenItemAsync(page, 181);
        // IsType ensures the row is a tappable cell before its command runs.
        await Assert.IsType<TextWithActionCellViewModel>(Cell(details, row)).OnClickCommand.ExecuteAsync();
        return (app, details);
    }

    /// <summary>The value pages set their start value 100 ms after they open (so the entry does not select it); typing comes after.</summary>
    private static Task Opened() => Task.Delay(500);

    [Fact]
    public async Task AListValueIsChosenFromTheAttributesValues()
    {
        var (app, details) = await TapAsync("Wall type");
        var choose = app.Top<ChooseValuePageViewModel>();
        Assert.Equal(("Wall type", false), (choose.Title, choose.CanAddValue));
        // The first entry is the not-selected choice; Concrete is the item's current value.
        Assert.Equal(new[] { (app.Text.GetText("NotSelectedText"), false), ("Concrete", true), ("Drywall", false) }, choose.Source.Select(v => (v.Value, v.IsSelected)));

        // Setting SearchText filters Source at once, and "dry" matches Drywall despite the capital
        // letter.
        choose.SearchText = "dry";
        var drywall = Assert.Single(choose.Source);
        // Choosing a value closes the page and returns to the details page.
        await choose.ValueSelectedCommand.ExecuteAsync(drywall);

        Assert.Same(details, app.Navigation.TopViewModel);
        Assert.Equal("Drywall", Detail(details, "Wall type"));
    }

    [Fact]
    public async Task AFreeTextIsEnteredTrimmed()
    {
        var (app, details) = await TapAsync("Comment");
        var enter = app.Top<EnterValuePageViewModel>();
        Assert.Equal(200, enter.ValueMaxLength);
        // The placeholder is filled in with the maximum length.
        Assert.Equal(string.Format(app.Text.GetText("FreeText"), 200), enter.Placeholder);
        await Opened();

        // Spaces on both sides; the stored value is expected without them.
        enter.Value = " sealed both sides ";
        await enter.AddValueCommand.ExecuteAsync();

        Assert.Same(details, app.Navigation.TopViewModel);
        Assert.Equal("sealed both sides", Detail(details, "Comment"));
    }

    [Fact]
    public async Task ANewValueIsAddedToAListThatTakesNewValuesButNotOneItHas()
    {
        var (app, details) = await TapAsync("Seal type");
        var choose = app.Top<ChooseValuePageViewModel>();
        Assert.True(choose.CanAddValue);
        await choose.AddValueCommand.ExecuteAsync();
        var add = app.Top<AddValuePageViewModel>();
        Assert.Equal(("Seal type", 400), (add.Title, add.ValueMaxLength));
        await Opened();

        // The trailing space does not make the value new, so it is refused as a duplicate.
        add.Value = "intumescent ";
        Assert.True(add.IsValueNotValid);
        Assert.Equal(app.Text.GetText("ValueMustBeUnique"), add.ValueValidationErrorText);
        // The add command stays disabled while the value is invalid.
        Assert.False(add.AddValueCommand.CanExecute());

        add.Value = "Mineral wool ";
        Assert.False(add.IsValueNotValid);
        await add.AddValueCommand.ExecuteAsync();

        // Both pages close, not necessarily at once, so the test polls.
        await Until(() => app.Navigation.TopViewModel == details, "both value pages to close");
        Assert.Equal("Mineral wool", Detail(details, "Seal type"));
    }

    [Fact]
    public async Task AMainProductNameOfTheUsersOwnIsAddedSavedWithTheItemAndSent()
    {
        var (app, page) = await RoomAsync();
        var details = await app.NewItemAsync(page);
        // Unique gives "Own " plus six hex characters, ten characters in all.
        var label = Unique("Own");
        ((ItemDetailsInfoViewModel)details.ItemDetailsInfoViewModel).ItemLabel = label;
        await Assert.IsType<TextWithActionCellViewModel>(Cell(details, "Main product")).OnClickCommand.ExecuteAsync();
        var choose = app.Top<ChooseValuePageViewModel>();
        Assert.True(choose.CanAddValue);
        await choose.AddValueCommand.ExecuteAsync();
        var add = app.Top<AddValuePageViewModel>();
        await Opened();

        add.Value = "Site mix mortar ";
        await add.AddValueCommand.ExecuteAsync();
        await Until(() => app.Navigation.TopViewModel == details, "both value pages to close");
        Assert.Equal("Site mix mortar", Detail(details, "Main product"));

        await details.SaveCommand.ExecuteAsync();
        // A product the user added has no ProductId, only a name; the unique label picks this
        // test's item out of the server's data.
        await UntilOnServer(server, p => p.PenetrationLabel == label && p.ProductName == "Site mix mortar" && p.ProductId == null, "the item with its own main product on the server");
    }
}
