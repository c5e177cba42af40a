/*
 * Launches the Forms app headlessly through FormsApp and tests it as a user would. It checks that
 * every content page in the app assembly binds its view model, that the start page follows the
 * tutorial and login state, that signing in from the login page's fields reaches the projects
 * page, and that search rows are built from the list's templates. Pages are found by reflection,
 * and each page's view model type comes from its MvxContentPage<T> base and is built by the
 * MvvmCross container. The class belongs to the server collection, so its tests share one server
 * fixture and don't run in parallel with other tests in that collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Forms.Views;
using MvvmCross.ViewModels;
using RentaNia.ExtendedControls;
using RentaNia.Tests.Networking;
using RentaNia.Tests.ViewModels;
using RentaNia.Views;
using Xamarin.Forms;
using Xunit;

namespace RentaNia.Tests.App;

/// <summary>The Forms app: its pages' XAML, its start page by state, and the login page driven as a user does.</summary>
[Collection(ServerCollection.Name)]
public class AppTests
{
    [Fact]
    public async Task EveryPageLoadsItsXamlWithItsViewModelBound()
    {
        var app = await FormsApp.LaunchAsync();
        // A non-structural user, whose settings page shows its take-photo cell from the start: for a
        // structural one the page hides it while binding, through Device.BeginInvokeOnMainThread,
        // which a phone runs after the binding and the headless host runs at once.
        app.App.Settings.IsStructural = false;
        // Activator.CreateInstance below can build only concrete, closed pages with a
        // parameterless constructor, so other types are left out here instead of failing.
        var pages = typeof(RentaNia.App).Assembly.GetTypes()
            .Where(t => typeof(MvxContentPage).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters && t.GetConstructor(Type.EmptyTypes) != null)
            .ToList();
        // Guards against the filter matching almost nothing and the loop then passing with no
        // pages checked.
        Assert.True(pages.Count >= 20, $"only {pages.Count} pages");

        // Failures are collected instead of thrown, so one run reports every broken page, each as
        // "PageName: message".
        var failures = new List<string>();
        foreach (var pageType in pages)
        {
            try
            {
                var viewModelType = ViewModelTypeOf(pageType);
                // IoCConstruct builds the view model with its constructor dependencies resolved
                // from the container.
                var viewModel = (IMvxViewModel)Mvx.IoCProvider.IoCConstruct(viewModelType);
                var page = (MvxContentPage)Activator.CreateInstance(pageType);
                // Setting ViewModel is expected to set the page's BindingContext, and the content
                // inherits it; the asserts check that both see this same instance.
                page.ViewModel = viewModel;
                Assert.Same(viewModel, ((BindableObject)page).BindingContext);
                // The camera page has no XAML content: its platform renderer shows the camera.
                if (page.Content != null)
                    Assert.Same(viewModel, page.Content.BindingContext);
            }
            catch (Exception e)
            {
                // Activator wraps constructor and XAML load errors in TargetInvocationException,
                // so the innermost exception carries the useful message.
                failures.Add($"{pageType.Name}: {e.GetBaseException().Message}");
            }
        }
        Assert.True(failures.Count == 0, string.Join("\n", failures));
    }

    [Fact]
    public async Task AFirstLaunchStartsOnTheTutorial()
    {
        var app = await FormsApp.LaunchAsync(tutorialCompleted: false);
        var page = app.Page<TutorialPage>();
        Assert.IsType<global::ViewModels.TutorialPageViewModel>(page.ViewModel);
        Assert.Same(page.ViewModel, ((BindableObject)page).BindingContext);
    }

    [Fact]
    public async Task ALaunchAfterTheTutorialStartsOnLogin()
    {
        var app = await FormsApp.LaunchAsync(tutorialCompleted: true);
        Assert.IsType<global::ViewModels.LoginPageViewModel>(app.Page<LoginPage>().ViewModel);
    }

    [Fact]
    public async Task ALoggedInLaunchStartsOnProjects()
    {
        var app = await FormsApp.LaunchAsync(await ViewModelApp.LoggedInAsync());
        Assert.IsType<global::ViewModels.ProjectsPageViewModel>(app.Page<ProjectsPage>().ViewModel);
    }

    [Fact]
    public async Task TypingCredentialsAndTappingSignInLandsOnProjects()
    {
        var app = await FormsApp.LaunchAsync();
        var login = app.Page<LoginPage>();

        var email = FormsApp.Find<MaterialEntry>(login, "txtEmail");
        email.Text = ServerFixture.Email;
        // The user leaves the field: its Unfocused event validates the address.
        email.SetValue(VisualElement.IsFocusedPropertyKey, true);
        email.SetValue(VisualElement.IsFocusedPropertyKey, false);
        FormsApp.Find<MaterialEntry>(login, "txtPassword").Text = ServerFixture.Password;
        var signIn = FormsApp.Find<Button>(login, "btnLogin");
        // If the entered credentials leave sign-in disabled, the test fails here, before the
        // click.
        Assert.True(signIn.IsEnabled);
        ((IButtonController)signIn).SendClicked();

        // Sign-in and navigation finish asynchronously, so the test polls until the current page
        // is the projects page.
        await ViewModelApp.Until(() => app.CurrentPage is ProjectsPage, "the projects page");
        Assert.True(app.App.Ioc.Resolve<ILoginService>().IsUserLogedIn());
    }

    [Fact]
    public async Task SearchRowsOfAnItemAndALevelAreBuiltFromTheListsTemplates()
    {
        var (app, items) = await FormsApp.RoomAsync();
        await ((IMvxAsyncCommand)items.ViewModel.NavigateToSearchPageCommand).ExecuteAsync();
        var search = await app.ShownAsync<SearchPage>(items);
        await search.ViewModel.SearchCommand.ExecuteAsync("1");

        // As the list's platform view does for each row it shows.
        var list = FormsApp.Find<ListView>(search, "lstItems");
        // Each templated cell is made from the list's template and bound to its item; joining its
        // labels' texts with " | " gives one string per row, such as "Room 101 | … | Level 1".
        var rows = ((ITemplatedItemsView<Cell>)list).TemplatedItems.Cast<ViewCell>()
            .Select(cell => string.Join(" | ", FormsApp.Descendants(cell.View).OfType<Label>().Select(l => l.Text))).ToList();
        Assert.Contains(rows, r => r.StartsWith("Room 101 | ") && r.EndsWith("Level 1"));
        Assert.Contains(rows, r => r.Contains("Fire stopping P-1 | "));
    }

    private static Type ViewModelTypeOf(Type pageType)
    {
        // Walks up the base types, so a page that derives from MvxContentPage<X> through an
        // intermediate class still gives X.
        for (var type = pageType; type != null; type = type.BaseType)
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(MvxContentPage<>))
                return type.GetGenericArguments()[0];
        // Reached when no base is the generic page; the caller records this as that page's
        // failure.
        throw new InvalidOperationException($"{pageType.Name} names no view model");
    }
}
