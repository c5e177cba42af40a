/*
 * Drives the login page of a fresh, logged-out app that ViewModelApp.Start launches. Type fills
 * the fields in the order the page needs: the email, then its validation command, then the
 * password. Results are read from the navigation stack's top, the recorded dialogs and the login
 * and user services resolved from the container. The server-down test sets a flag on the shared
 * server store and restores it in finally, so later tests in the collection find the server up.
 */
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using RentaNia.Tests.Networking;
using ViewModels;
using Xunit;

namespace RentaNia.Tests.ViewModels;

/// <summary>The login page against the stand-in server: a good login, an empty field, a wrong password.</summary>
[Collection(ServerCollection.Name)]
public class LoginPageTests
{
    /// <summary>
    /// Used only by the server-down test.
    /// </summary>
    private readonly ServerFixture server;

    public LoginPageTests(ServerFixture server) => this.server = server;

    private static async Task<(ViewModelApp, LoginPageViewModel)> OpenAsync()
    {
        var app = ViewModelApp.Start();
        // IsType fails unless the start page is the login page, which Start ensures by clearing
        // the stored login data.
        return (app, Assert.IsType<LoginPageViewModel>(await app.LaunchAsync()));
    }

    private static void Type(LoginPageViewModel login, string email, string password)
    {
        login.UserEmail = email;
        // Validation runs when this command runs, not when the property is set, so IsEmailNotValid
        // reflects the new email only after this call.
        login.ValidateEmailCommand.Execute();
        login.UserPassword = password;
    }

    [Fact]
    public async Task GoodCredentialsOpenTheProjectsPage()
    {
        var (app, login) = await OpenAsync();
        Type(login, ServerFixture.Email, ServerFixture.Password);
        Assert.True(login.IsLoginButtonActive);

        await login.LoginCommand.ExecuteAsync();

        // Top asserts that the projects page is now on top of the stack.
        app.Top<ProjectsPageViewModel>();
        Assert.True(app.Ioc.Resolve<ILoginService>().IsUserLogedIn());
        Assert.Equal("Field User", app.Ioc.Resolve<IUserDataService>().UserName);
        // After the login finishes, the loader is hidden and no alert was raised.
        Assert.False(login.IsLoaderVisible);
        Assert.Empty(app.Dialogs.Alerts);
    }

    [Fact]
    public async Task AnEmptyFieldKeepsTheLoginButtonOff()
    {
        var (app, login) = await OpenAsync();

        Type(login, ServerFixture.Email, "");
        Assert.False(login.IsEmailNotValid);
        Assert.False(login.IsLoginButtonActive);

        // An empty email is flagged as invalid even though the password is filled in.
        Type(login, "", ServerFixture.Password);
        Assert.True(login.IsEmailNotValid);
        Assert.False(login.IsLoginButtonActive);

        Type(login, ServerFixture.Email, ServerFixture.Password);
        Assert.True(login.IsLoginButtonActive);
        // Typing alone navigates nowhere.
        Assert.Same(login, app.Navigation.TopViewModel);
    }

    [Fact]
    public async Task AWrongPasswordShowsInvalidCredentialsAndStaysOnLogin()
    {
        var (app, login) = await OpenAsync();
        Type(login, ServerFixture.Email, "not-the-password");

        await login.LoginCommand.ExecuteAsync();
        // The alert can arrive after the command has returned, so the test polls for it.
        await ViewModelApp.Until(() => app.Dialogs.Alerts.Any(), "the error alert");

        Assert.Same(login, app.Navigation.TopViewModel);
        // Dialogs are recorded as "title: message"; Single also checks that this is the only
        // alert.
        Assert.Equal($"{app.Text.GetText("InvalidCredentialsTitle")}: {app.Text.GetText("InvalidCredentials")}", Assert.Single(app.Dialogs.Alerts));
        Assert.False(app.Ioc.Resolve<ILoginService>().IsUserLogedIn());
    }

    [Fact]
    public async Task WithTheServerDownLoginSaysOnlyNoInternetConnection()
    {
        var (app, login) = await OpenAsync();
        Type(login, ServerFixture.Email, ServerFixture.Password);

        // The flag is set before the command runs, and finally clears it even if the command
        // throws.
        server.Server.Store.Down = true;
        try { await login.LoginCommand.ExecuteAsync(); }
        finally { server.Server.Store.Down = false; }
        await ViewModelApp.Until(() => app.Dialogs.Alerts.Any(), "the error alert");

        Assert.Same(login, app.Navigation.TopViewModel);
        // The alert has an empty title, so the text starts with ": ", and the single alert shows
        // that no credentials error came with it.
        Assert.Equal($": {app.Text.GetText("BadConnections")}", Assert.Single(app.Dialogs.Alerts));
    }
}
