/*
 * Tests the code scanner control and the QR code flows on the headless Forms app. RecordingMetrics
 * turns each reported event and error into a string, so a test can swap it into the MvvmCross
 * container and check what was reported. The first test registers that recorder and a TestLog
 * after the launch and before building a ScanCodeControl. The order matters because the reports
 * are checked right after construction. The second test feeds a scanned URL through the scan
 * control's bound QrCodeScannedCommand, saves offline, then scans the same code from the items
 * page to search for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DataAccess.Database.Repositories;
using Elteza.Metrics.Common;
using MvvmCross;
using MvvmCross.Logging;
using RentaNia.Controls;
using RentaNia.Controls.ItemDetailsPage;
using RentaNia.Tests.Networking;
using RentaNia.Tests.ViewModels;
using RentaNia.Views;
using Xamarin.Forms;
using Xunit;

namespace RentaNia.Tests.App;

/// <summary>Keeps the events and errors the app reports.</summary>
public class RecordingMetrics : IMetrics
{
    /// <summary>
    /// Each TrackEvent call appends one line, in call order, so a test can check both the count and
    /// the text.
    /// </summary>
    public List<string> Events { get; } = new List<string>();
    public List<string> Errors { get; } = new List<string>();

    /// <summary>
    /// Setup ignores its arguments; nothing is sent anywhere.
    /// </summary>
    public void Setup(Platform platform, string appSecret, Dictionary<string, string> properties = null) { }
    public string GetProviderName() => "recording";
    public void TrackError(string description, Dictionary<string, string> properties = null, Exception exception = null) => Errors.Add(description);
    /// <summary>
    /// The async variants record through the sync ones and complete at once, so the entry is there
    /// as soon as the call returns.
    /// </summary>
    public Task TrackErrorAsync(string description, Dictionary<string, string> properties = null, Exception exception = null) { TrackError(description); return Task.CompletedTask; }
    /// <summary>
    /// Properties are joined with KeyValuePair's own text form. For example, TrackEvent("E", {"k":
    /// "v"}) records "E: [k, v]", and null properties record "E: ".
    /// </summary>
    public void TrackEvent(string eventName, Dictionary<string, string> properties = null) => Events.Add(eventName + ": " + string.Join(", ", properties ?? new Dictionary<string, string>()));
    public Task TrackEventAsync(string eventName, Dictionary<string, string> properties = null) { TrackEvent(eventName, properties); return Task.CompletedTask; }
}

/// <summary>
/// The code scanner: the decoder's licence refuses, the control reports it and goes on. The decoder
/// here decodes nothing, so a scanned code is handed to the scan pages' control as its decode
/// handler does: through the control's bound command.
/// </summary>
[Collection(ServerCollection.Name)]
public class ScanTests
{
    [Fact]
    public async Task TheLicenceRefusalIsReportedAndSetupGoesOn()
    {
        // The launch registers the app's own services. The two registrations below replace
        // IMetrics and IMvxLog with recorders for everything resolved after them.
        await FormsApp.LaunchAsync();
        var metrics = new RecordingMetrics();
        var log = new TestLog();
        Mvx.IoCProvider.RegisterSingleton<IMetrics>(metrics);
        Mvx.IoCProvider.RegisterSingleton<IMvxLog>(log);

        // Constructing the control is the only step before the assertions, so the licence report
        // has to happen during construction.
        var scanner = new ScanCodeControl();

        // Exactly one event is recorded, and it carries both the refusal message and the reason
        // name.
        var refusal = Assert.Single(metrics.Events);
        Assert.StartsWith("Invalid Cortext License", refusal);
        Assert.Contains("LicenseInvalid", refusal);
        Assert.Contains(log.Entries, e => e.Contains("license expired"));
        // Setup went on past the licence: no error, and the scanner starts and stops.
        Assert.Empty(metrics.Errors);
        scanner.OnAppearing();
        scanner.OnDisappearing();
        Assert.Empty(metrics.Errors);
    }

    [Fact]
    public async Task AQrCodeScannedForAnItemIsStoredWithItAndSearchingByQrFindsIt()
    {
        // Only this suffix is expected in QrCode; the command below gets it behind the full scan
        // URL.
        const string code = "AB12CD34EF56";
        var (app, items) = await FormsApp.RoomAsync();
        var details = await app.OpenItemAsync(items, 181);
        FormsApp.Tap(FormsApp.Find<TabButton>(details, "btnQrCodeTab").Content);
        // The QR code control must hold exactly one button, the one that opens the scan page.
        FormsApp.Tap(FormsApp.Descendants(FormsApp.Find<ItemDetailsQrCodeControl>(details, "pgItemDetailsQrCode")).OfType<Button>().Single());

        var scan = await app.ShownAsync<AddQrCodePage>(details);
        await scan.FindByName<ScanCodeControl>("scanQrCodeControl").QrCodeScannedCommand.ExecuteAsync("http://quasadex-dm.elteza.com/qrc/" + code);
        var qr = details.ViewModel.ItemDetailsQrCodeViewModel;
        // QrCodeError must be the empty string, not null, and IsBusy false, so the check has
        // finished without an error.
        await ViewModelApp.Until(() => app.CurrentPage == details && qr.QrCode == code && qr.QrCodeError == string.Empty && !qr.IsBusy, "the item's QR code, checked");

        await app.SaveOfflineAsync(details);
        // Item 181 is read back by both its Id and its local id "pen-181".
        var stored = await app.App.Ioc.Resolve<IPenetrationRepository>().GetPenetrationFullById(181, "pen-181");
        Assert.Equal(code, stored.QrCode);

        // The items page's QR button: the code scanned there opens the items that carry it.
        ((IMenuItemController)items.ToolbarItems.Single(t => ((FileImageSource)t.IconImageSource).File == "ic_qrcode.png")).Activate();
        var search = await app.ShownAsync<QrCodePage>(items);
        await search.FindByName<ScanCodeControl>("scanQrCodeControl").QrCodeScannedCommand.ExecuteAsync("http://quasadex-dm.elteza.com/qrc/" + code);
        var found = (await app.ShownAsync<SearchByQrPage>(search)).ViewModel;
        await ViewModelApp.Until(() => found.Items?.Any() == true, "the items found by QR code");
        // Exactly one item carries the code, the one saved above.
        Assert.Equal("pen-181", Assert.Single(found.Items).ItemSearchResult.LocalUniqueId);
    }
}
