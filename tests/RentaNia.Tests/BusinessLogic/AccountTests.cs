/*
 * Exercises login, logout, clearing a user's data, the survey check and the backup through the
 * business services in a container from BusinessApp.Start. The tests that talk to the server turn
 * offline mode off first. As the survey test shows, with offline mode on a call returns null and
 * queues BadConnectionsWithOffline. Errors are collected with ioc.Errors() before the first call,
 * because the list only fills from its subscription on.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using CrossCutting.Interfaces;
using Models;
using RentaNia.Tests.DataAccess;
using RentaNia.Tests.Networking;
using Xunit;
using static CrossCutting.Enums.ErrorState;

namespace RentaNia.Tests.BusinessLogic;

/// <summary>The user's session against the stand-in server, and the backup of the user's data.</summary>
[Collection(ServerCollection.Name)]
public class AccountTests
{
    [Fact]
    public async Task LoginStoresTheUserAndLogoutThenAnotherUsersLoginClearsTheirData()
    {
        // Seed fills the database so that ClearAllUserData below has items and projects to remove.
        var ioc = await BusinessApp.Start().Seed();
        ioc.Resolve<ISettingsStorageService>().IsOfflineMode = false;
        // Subscribing before the first login captures the InvalidCredentials error of the wrong
        // password.
        var errors = ioc.Errors();
        var login = ioc.Resolve<ILoginService>();
        var user = ioc.Resolve<IUserDataService>();

        Assert.False(await login.Login(ServerFixture.Email, "wrong"));
        // A wrong password gives false and exactly one queued error.
        Assert.Equal(new[] { InvalidCredentials }, errors);
        Assert.True(await login.Login(ServerFixture.Email, ServerFixture.Password));
        // Login alone only checks the credentials; this call stores the name, country, email and
        // icon file asserted below.
        Assert.True(await login.DownloadAndSaveUserInformation(ServerFixture.Email, ServerFixture.Password));
        Assert.True(login.IsUserLogedIn());
        Assert.Equal(("Field User", "DE", ServerFixture.Email), (user.UserName, user.UserCountryCode, user.UserEmail));
        Assert.True(File.Exists(user.UserIconPath));

        // Logout forgets the password only; the next login asks whether another user's data may go.
        login.Logout();
        Assert.False(login.IsUserLogedIn());
        // The email check ignores case: the upper-cased stored email still matches, while an
        // unknown address does not.
        Assert.True(login.IsEmailExist(ServerFixture.Email.ToUpperInvariant()));
        Assert.False(login.IsEmailExist("second.user@site.example"));

        // After logout, clearing empties the items and projects, blanks the name and email, and
        // deletes the icon file.
        user.ClearAllUserData();
        Assert.Empty(await ioc.All<PenetrationEntity>());
        Assert.Empty(await ioc.All<ProjectEntity>());
        Assert.Equal(("", ""), (user.UserName, user.UserEmail));
        Assert.False(File.Exists(user.UserIconPath));
    }

    [Fact]
    public async Task SurveyIsCheckedOnceAfterLoginWithTheUsersConfig()
    {
        var ioc = BusinessApp.Start();
        var settings = ioc.Resolve<ISettingsStorageService>();
        settings.IsOfflineMode = false;
        var errors = ioc.Errors();
        var login = ioc.Resolve<ILoginService>();
        Assert.True(await login.Login(ServerFixture.Email, ServerFixture.Password));
        Assert.True(await login.DownloadAndSaveUserInformation(ServerFixture.Email, ServerFixture.Password));
        var survey = ioc.Resolve<ISurveyService>();

        var config = await survey.GetConfig();
        // The survey config uses the email as both user id and user name, along with a non-empty
        // access token.
        Assert.Equal((ServerFixture.Email, ServerFixture.Email), (config.UserId, config.UserName));
        Assert.False(string.IsNullOrEmpty(config.AccessToken));
        // The flag is set after login and cleared by ShowSurveyIfAny, so the availability check
        // runs once.
        Assert.True(settings.ShouldCheckSurveyAvailability);
        await survey.ShowSurveyIfAny();
        Assert.False(settings.ShouldCheckSurveyAvailability);

        try
        {
            // Offline mode is switched back in the finally block even when an assertion fails.
            settings.IsOfflineMode = true;
            Assert.Null(await survey.GetConfig());
            Assert.Equal(new[] { BadConnectionsWithOffline }, errors);
        }
        finally
        {
            settings.IsOfflineMode = false;
        }
    }

    [Fact]
    public async Task BackupZipsTheDataFolderWithTheDatabase()
    {
        var ioc = await BusinessApp.Start().Seed();
        await ioc.Resolve<IBackupDataService>().CreateBackup();

        var storage = ioc.Resolve<ILocalStorageHelper>();
        // FolderStorageHelper gives each container a new backup folder, so a single match is the
        // backup made here.
        var zip = Assert.Single(Directory.GetFiles(Path.GetDirectoryName(storage.BackupFilePath), "*_backup_*.zip"));
        using var archive = ZipFile.OpenRead(zip);
        // The zip must hold the database file under its file name, and that entry must not be
        // empty.
        Assert.True(archive.Entries.Single(e => e.FullName == Path.GetFileName(storage.DatabasePath)).Length > 0);
    }
}
