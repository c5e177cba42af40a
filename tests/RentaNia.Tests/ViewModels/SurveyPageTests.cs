using System.Threading.Tasks;
using Models.Survey;
using RentaNia.Tests.Networking;
using ViewModels;
using Xunit;

namespace RentaNia.Tests.ViewModels;

/// <summary>The survey the server holds for the user: checked once a launch, shown over the projects page, closed back to it.</summary>
[Collection(ServerCollection.Name)]
public class SurveyPageTests
{
    [Fact]
    public async Task ADueSurveyOpensOverTheProjectsPageOnceAndClosesBackToIt()
    {
        // Earlier tests' projects pages check a second after appearing, against the device's stored flag.
        await Task.Delay(1500);
        var app = await ViewModelApp.LoggedInAsync(surveyDue: true);
        var projects = Assert.IsType<ProjectsPageViewModel>(await app.LaunchAsync());

        await ViewModelApp.Until(() => app.Navigation.TopViewModel is SurveyPageViewModel, "the survey page");
        var survey = app.Top<SurveyPageViewModel>();
        await ViewModelApp.Until(() => survey.SurveyPageString != null, "the survey page's content");
        Assert.Contains($@"username=""{ServerFixture.Email}""", survey.SurveyPageString);
        Assert.DoesNotContain(@"accesstoken=""""", survey.SurveyPageString);
        Assert.False(app.Settings.ShouldCheckSurveyAvailability);

        survey.OnSurveyAction(new SubmitModel { Submit = true, Success = true });
        await ViewModelApp.Until(() => app.Navigation.TopViewModel == projects, "the projects page again");

        // Checked once this launch: back on the projects page, it stays away.
        await Task.Delay(1500);
        Assert.Same(projects, app.Navigation.TopViewModel);
        Assert.Single(app.Navigation.ViewModelStack);
    }
}
