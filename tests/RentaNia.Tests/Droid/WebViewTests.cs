using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Models;
using MvvmCross;
using MvvmCross.Navigation;
using Networking.Authenticators;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RentaNia.Controls.FloorPlans;
using RentaNia.Droid.Extensions.WebView;
using RentaNia.Extensions.WebView;
using RentaNia.Tests.App;
using RentaNia.Tests.Networking;
using RentaNia.Tests.SyncMachine;
using RentaNia.Tests.ViewModels;
using RentaNia.Views;
using ViewModels;
using Models.Service;
using ViewModels.SubViewModels.ItemDetailsViewModels;
using ViewModels.SubViewModels.ItemsViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static RentaNia.Tests.ViewModels.ViewModelApp;

namespace RentaNia.Tests.Droid;

/// <summary>
/// The web view under the Android start: the survey's HTML and the plain floor plan's page, loaded by the FormsWebView renderer;
/// the pages' script calls reach the app through the bridge (the Android WebView stand-in runs no script, so a test calls the
/// bridge as the page's script would).
/// </summary>
[Collection(ServerCollection.Name)]
public class WebViewTests
{
    private const long SouthHall = 102, HallBPlan = 271, Anchor = 281;
    private readonly ServerFixture server;

    public WebViewTests(ServerFixture server) => this.server = server;

    [Fact]
    public async Task TheSurveysWebViewHoldsTheSurveyAndItsCloseCallThroughTheBridgeClosesIt()
    {
        // Earlier tests' projects pages check a second after appearing, against the device's stored flag.
        await Task.Delay(1500);
        server.Settings.IsTutorialCompleted = true;
        await server.LogInAsync();
        using var droid = DroidApp.Launch();
        await droid.Until(() => droid.CurrentPage is SurveyPage, "the survey over the projects");
        var survey = (SurveyPage)droid.CurrentPage;
        var web = WebViewOf(survey.FindByName<FormsWebView>("WebContent"));
        await droid.Until(() => web.Data != null && web.Scripts.Any(), "the survey's page");

        Assert.Equal((survey.ViewModel.SurveyPageString, survey.ViewModel.BaseUrl), (web.Data, web.Url));
        // The page has the function its script calls to close (window.closeSurvey); it calls the bridge so.
        Assert.Contains(web.Scripts, s => s.Contains("function closeSurvey("));
        web.InvokeJavascriptInterface("bridge", "invokeAction", JsonConvert.SerializeObject(new { action = "closeSurvey", data = "{\"submit\":false}" }));
        await droid.Until(() => droid.CurrentPage is ProjectsPage, "the projects page again");
    }

    [Fact]
    public async Task WithTheServerDownTheSurveysScriptsFailAndThePageOffersOfflineMode()
    {
        server.Settings.IsTutorialCompleted = true;
        await server.LogInAsync();
        var store = server.Server.Store;
        var (dialogs, userDialogs) = (new RecordingDialogs { Answer = false }, UserDialogs.Instance);
        UserDialogs.Instance = dialogs;
        // No survey for the user this time: the page is opened as the survey notice opens it.
        var surveys = store.SurveyApplications.ToList();
        store.SurveyApplications.Clear();
        try
        {
            using var droid = DroidApp.Launch();
            var app = Joined(Mvx.IoCProvider);
            // The survey's access token, as the launch's survey check leaves it: the page needs no server for its HTML.
            await Mvx.IoCProvider.Resolve<ISurveyAuthenticator>().GetAccessToken(true);
            store.Down = true;
            droid.Instrumentation.RunOnMainSync(async () => await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<SurveyPageViewModel>());

            var offer = $"{app.Text.GetText("BadConnectionsTitle")}: {app.Text.GetText("BadConnections")}";
            await droid.Until(() => dialogs.Confirms.Contains(offer), "the bad connection's offer of offline mode");
            Assert.IsType<SurveyPage>(droid.CurrentPage);
        }
        finally
        {
            store.Down = false;
            store.SurveyApplications.AddRange(surveys);
            UserDialogs.Instance = userDialogs;
        }
    }

    [Fact]
    public Task APlainPlansPageGetsThePlanAndMarkersAndTheMarkerItSetsIsTheItemsOnTheServer() => DroidApp.WithoutSurveyAsync(server, async droid =>
    {
        var app = Joined(Mvx.IoCProvider);
        var projects = await DownloadAsync(app.Top<ProjectsPageViewModel>(), SouthHall);
        await projects.ProjectSelectedCommand.ExecuteAsync(projects.DownloadedProjects.Single(p => p.ProjectId == SouthHall));
        var hall = await Shown(await app.SelectAsync<HierarchyValueListPageViewModel>(await Shown(app.Top<HierarchyValueListPageViewModel>()), "Hall B"));
        var details = await app.OpenItemAsync(await Loaded(await app.SelectAsync<ItemsPageViewModel>(hall, "Axis 4")), Anchor);
        details.ChangeTabCommand.Execute(ItemDetailsTypeTab.Marker);
        var marker = (ItemDetailsMarkerViewModel)details.ItemDetailsMarkerViewModel;
        await droid.Until(() => marker.IsAbleToAddFloorPlan, "the anchor's marker tab");
        await marker.AddMarkerCommand.ExecuteAsync();
        await droid.Until(() => app.Navigation.TopViewModel is ChooseFloorPlanPageViewModel, "the plans to choose from");
        var choose = app.Top<ChooseFloorPlanPageViewModel>();
        var plans = (ChooseFloorPlanSectionViewModel)choose.ChooseFloorPlanSectionViewModel;
        plans.SelectedValueChangedCommand.Execute(plans.Source.Single());
        await choose.DoneCommand.ExecuteAsync();
        await droid.Until(() => droid.CurrentPage is ItemDetailsPage, "the anchor again");
        var selector = FormsApp.Find<FloorPlanControlSelector>(droid.CurrentPage, "ctrlFloorPlan");
        FormsWebView PlanView() => (selector.Content as FloorPlanControl)?.FindByName<FormsWebView>("WebContent");
        await droid.Until(() => PlanView() != null && Platform.GetRenderer(PlanView()) != null, "the plain plan's web floor plan");
        var web = WebViewOf(PlanView());

        // Loaded, the page gets the plan: its image is the file the download fetched.
        await droid.Until(() => web.Scripts.Any(s => s.StartsWith("setMapSource(")), "the plan in the page");
        Assert.Equal("file:///android_asset/index.html", web.Url);
        var plan = JObject.Parse(JsonConvert.DeserializeObject<string>(web.Scripts.First(s => s.StartsWith("setMapSource(")).Substring("setMapSource(".Length).TrimEnd(')')));
        Assert.Equal(HallBPlan, (long)plan["Id"]);
        Assert.True(File.Exists((string)plan["Data"]));

        // As the page's script does once the image shows, then when the user taps the plan.
        web.InvokeJavascriptInterface("bridge", "invokeAction", "{\"action\":\"onMapLoaded\"}");
        await droid.Until(() => web.Scripts.Any(s => s.StartsWith("setMarkers(")), "the markers in the page");
        web.InvokeJavascriptInterface("bridge", "invokeAction", "{\"action\":\"setCoordinatesToSelectedMarker\",\"data\":\"120.5,80.25,120.5,80.25\"}");
        await droid.Until(() => details.Penetration.Coordinates != null && web.Scripts.Any(s => s.StartsWith("setSelectedItemMarker(")), "the marker on the plan");
        Assert.Equal(("120.5,80.25,120.5,80.25", HallBPlan), (details.Penetration.Coordinates, details.Penetration.FloorPlanEntityId));
        // The page the app ships has each function the control ran in it.
        var index = new StreamReader(typeof(FormsWebViewRenderer).Assembly.GetManifestResourceStream("assets/index.html")).ReadToEnd();
        Assert.All(web.Scripts.Where(s => !s.StartsWith("function ")), s => Assert.Contains($"function {s.Substring(0, s.IndexOf('('))}(", index));

        await details.SaveCommand.ExecuteAsync();
        await droid.Until(() => server.OnServer<PenetrationEntity>(SouthHall).Single(p => p.Id == Anchor).Coordinates != null, "the marker on the server");
        var stored = server.OnServer<PenetrationEntity>(SouthHall).Single(p => p.Id == Anchor);
        Assert.Equal(("120.5,80.25,120.5,80.25", HallBPlan), (stored.Coordinates, stored.FloorPlanEntityId));
    });

    private static Android.Webkit.WebView WebViewOf(FormsWebView view) => Assert.IsType<FormsWebViewRenderer>(Platform.GetRenderer(view)).Control;
}
