/*
 * Launches the app as Android does, with a logged-in user, opens the QR scan page from the
 * projects toolbar and checks the decoder library afterwards. The library's key and decoding flag
 * are cleared first, so the assertions show what opening the page did. The page sets the licence
 * key, reports the refusal through IMetrics and turns decoding on.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Elteza.Metrics.Common;
using MvvmCross;
using RentaNia.Tests.App;
using RentaNia.Tests.Networking;
using RentaNia.Tests.ViewModels;
using RentaNia.Views;
using Xamarin.Forms;
using Xunit;

namespace RentaNia.Tests.Droid;

/// <summary>The scan pages' decoder under the Android start: the plug-in's Android part, through the binding (004), to the decoder library.</summary>
[Collection(ServerCollection.Name)]
public class DecoderTests
{
    private readonly ServerFixture server;

    public DecoderTests(ServerFixture server) => this.server = server;

    [Fact]
    public async Task TheQrScanPageActivatesTheLicenceThroughTheBindingIsRefusedAndDecodes()
    {
        server.Settings.IsTutorialCompleted = true;
        await server.LogInAsync();
        using var app = DroidApp.Launch();
        var metrics = new RecordingMetrics();
        // A recording IMetrics is registered so the refusal event can be inspected.
        Mvx.IoCProvider.RegisterSingleton<IMetrics>(metrics);
        // The library as this launch's process finds it: given no key yet, not decoding.
        var library = com.rensanor.CortexDecoderLibrary.sharedObject(Android.App.Application.Context);
        library.licenseKey = null;
        library.decoding = false;

        var projects = Assert.IsType<ProjectsPage>(app.Navigation.NavigationStack[0]);
        // The toolbar item with the QR icon is activated on the main thread, as a tap would.
        app.Instrumentation.RunOnMainSync(() => ((IMenuItemController)projects.ToolbarItems.Single(t => ((FileImageSource)t.IconImageSource).File == "ic_qrcode.png")).Activate());
        // The wait lets the UI thread go idle on each check until the QR page is on top of the
        // navigation stack.
        await ViewModelApp.Until(() =>
        {
            app.Instrumentation.WaitForIdleSync();
            return app.Navigation.NavigationStack.LastOrDefault() is QrCodePage;
        }, "the QR scan page");

        Assert.Equal("YOUR_CORTEX_LICENSE_KEY", library.licenseKey);
        // Exactly one recorded event starts with the refusal text, and it names the LicenseInvalid
        // result.
        var refusal = Assert.Single(metrics.Events, e => e.StartsWith("Invalid Cortext License"));
        Assert.Contains("LicenseInvalid", refusal);
        Assert.True(library.decoding);
    }
}
