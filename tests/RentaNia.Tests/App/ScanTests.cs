using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elteza.Metrics.Common;
using MvvmCross;
using MvvmCross.Logging;
using RentaNia.Controls;
using RentaNia.Tests.Networking;
using Xunit;

namespace RentaNia.Tests.App;

/// <summary>Keeps the events and errors the app reports.</summary>
public class RecordingMetrics : IMetrics
{
    public List<string> Events { get; } = new List<string>();
    public List<string> Errors { get; } = new List<string>();

    public void Setup(Platform platform, string appSecret, Dictionary<string, string> properties = null) { }
    public string GetProviderName() => "recording";
    public void TrackError(string description, Dictionary<string, string> properties = null, Exception exception = null) => Errors.Add(description);
    public Task TrackErrorAsync(string description, Dictionary<string, string> properties = null, Exception exception = null) { TrackError(description); return Task.CompletedTask; }
    public void TrackEvent(string eventName, Dictionary<string, string> properties = null) => Events.Add(eventName + ": " + string.Join(", ", properties ?? new Dictionary<string, string>()));
    public Task TrackEventAsync(string eventName, Dictionary<string, string> properties = null) { TrackEvent(eventName, properties); return Task.CompletedTask; }
}

/// <summary>The code scanner: the decoder's licence refuses, the control reports it and goes on.</summary>
[Collection(ServerCollection.Name)]
public class ScanTests
{
    [Fact]
    public async Task TheLicenceRefusalIsReportedAndSetupGoesOn()
    {
        await FormsApp.LaunchAsync();
        var metrics = new RecordingMetrics();
        var log = new TestLog();
        Mvx.IoCProvider.RegisterSingleton<IMetrics>(metrics);
        Mvx.IoCProvider.RegisterSingleton<IMvxLog>(log);

        var scanner = new ScanCodeControl();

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
}
