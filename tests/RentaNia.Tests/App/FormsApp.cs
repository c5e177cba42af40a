using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using MvvmCross.Forms.Presenters;
using MvvmCross.ViewModels;
using RentaNia.Tests.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Headless;

namespace RentaNia.Tests.App;

/// <summary>
/// The Forms app started as on a phone, headless: Android's Setup part and the stored state come
/// from <see cref="ViewModelApp"/>; then 002's own AppInitializer.Initialize builds the container
/// and picks the start page, the App is hosted (Forms.LoadApplication) with the Forms page
/// presenter, and the app start shows the first page.
/// </summary>
public sealed class FormsApp
{
    private FormsApp(ViewModelApp app, RentaNia.App forms, HeadlessApplicationHost host)
    {
        App = app;
        Forms = forms;
        Host = host;
    }

    public ViewModelApp App { get; }
    public RentaNia.App Forms { get; }
    public HeadlessApplicationHost Host { get; }
    public Page CurrentPage => Host.CurrentPage;

    public static Task<FormsApp> LaunchAsync(bool tutorialCompleted = true) => LaunchAsync(ViewModelApp.Start(tutorialCompleted));

    public static async Task<FormsApp> LaunchAsync(ViewModelApp app)
    {
        Xamarin.Forms.Forms.Init();
        // Not the first launch ever of this install (see ViewModelApp.ConfigureStartApp).
        typeof(Xamarin.Essentials.VersionTracking).GetField("isFirstLaunchEver", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        new AppInitializer().Initialize();
        // The survey counts as checked this launch, so it does not open over the page a test drives.
        app.Settings.ShouldCheckSurveyAvailability = false;

        var forms = new RentaNia.App();
        MvxFormsPagePresenter.Register(forms);
        var host = Xamarin.Forms.Forms.LoadApplication(forms);
        await app.Ioc.Resolve<IMvxAppStart>().StartAsync();
        return new FormsApp(app, forms, host);
    }

    public T Page<T>() where T : Page => Xunit.Assert.IsType<T>(CurrentPage);

    /// <summary>The first element of the page's tree with that AutomationId.</summary>
    public static T Find<T>(Element root, string automationId) where T : Element
        => Descendants(root).OfType<T>().First(e => e.AutomationId == automationId);

    private static System.Collections.Generic.IEnumerable<Element> Descendants(Element element)
    {
        yield return element;
        foreach (var child in ((IElementController)element).LogicalChildren)
            foreach (var descendant in Descendants(child))
                yield return descendant;
    }
}
