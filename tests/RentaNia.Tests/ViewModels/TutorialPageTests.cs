/*
 * Starts a fresh app with the tutorial not completed, so the tutorial is the start page, and
 * checks that paging through it or skipping it ends on the login page and stores the tutorial as
 * completed.
 */
using System.Threading.Tasks;
using RentaNia.Tests.Networking;
using ViewModels;
using Xunit;

namespace RentaNia.Tests.ViewModels;

/// <summary>The first-run tutorial: paging through it or skipping it ends on the login page, once.</summary>
[Collection(ServerCollection.Name)]
public class TutorialPageTests
{
    [Fact]
    public async Task NextPagesThroughEveryScreenAndTheLastOneOpensLogin()
    {
        var app = ViewModelApp.Start(tutorialCompleted: false);
        var tutorial = Assert.IsType<TutorialPageViewModel>(await app.LaunchAsync());
        Assert.NotEmpty(tutorial.TutorialScreens);
        Assert.All(tutorial.TutorialScreens, screen => Assert.False(string.IsNullOrEmpty(screen.Title)));

        // The loop starts at 1 because each Next advances Position by one: with three screens it
        // makes two steps, to positions 1 and 2, and ends on the last screen.
        for (var i = 1; i < tutorial.TutorialScreens.Count; i++)
        {
            Assert.False(tutorial.IsTutorialFinished);
            await tutorial.NextScreenCommand.ExecuteAsync();
            Assert.Equal(i, tutorial.Position);
        }
        Assert.True(tutorial.IsTutorialFinished);
        Assert.Same(tutorial, app.Navigation.TopViewModel);

        // Next on the last screen navigates instead of paging.
        await tutorial.NextScreenCommand.ExecuteAsync();
        app.Top<LoginPageViewModel>();
        Assert.True(app.Settings.IsTutorialCompleted);

        // Started again, the app goes straight to the login page.
        app.ConfigureStartApp();
        // ConfigureStartApp chooses the start page again from the stored settings, as a later
        // launch would.
        Assert.IsType<MvvmCross.ViewModels.MvxAppStart<LoginPageViewModel>>(app.Ioc.Resolve<MvvmCross.ViewModels.IMvxAppStart>());
    }

    [Fact]
    public async Task SkipOpensLoginFromTheFirstScreen()
    {
        var app = ViewModelApp.Start(tutorialCompleted: false);
        var tutorial = Assert.IsType<TutorialPageViewModel>(await app.LaunchAsync());

        await tutorial.SkipTutorialCommand.ExecuteAsync();

        app.Top<LoginPageViewModel>();
        // The tutorial stays beneath the login page, so the stack holds both.
        Assert.Equal(2, app.Navigation.ViewModelStack.Count);
        Assert.True(app.Settings.IsTutorialCompleted);
    }
}
