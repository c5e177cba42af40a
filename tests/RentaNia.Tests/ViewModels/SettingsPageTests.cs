/*
 * Opens the settings page from a projects page with North Tower downloaded and checks what its
 * commands leave behind. The mail test compares the outbox folders before and after, so only this
 * test's mail is examined, and it then checks the backup zip's entries. The logout test logs a
 * different user in afterwards and expects the stored data to be erased. The browser test attaches
 * a Trace listener around the commands and parses the lines that start with "Browser opens ".
 */
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using CrossCutting.Interfaces;
using MvvmCross.Commands;
using Plugin.Messaging;
using RentaNia.Tests.Networking;
using ViewModels;
using Xunit;

namespace RentaNia.Tests.ViewModels;

/// <summary>The settings page of a logged-in user: support mail and backup, logout, licences and the web pages it opens.</summary>
[Collection(ServerCollection.Name)]
public class SettingsPageTests
{
    private static async Task<(ViewModelApp, SettingsPageViewModel)> OpenAsync()
    {
        // Settings is reached from the projects page's own command, as a user would reach it.
        var (app, projects) = await ViewModelApp.DownloadedAsync(ViewModelApp.NorthTower);
        await ((IMvxAsyncCommand)projects.NavigateToSettingsPageCommand).ExecuteAsync();
        return (app, app.Top<SettingsPageViewModel>());
    }

    [Fact]
    public async Task SendLogMailsTheLogFilesAndBackupZipsTheDataFolder()
    {
        var (app, settings) = await OpenAsync();
        var storage = app.Ioc.Resolve<ILocalStorageHelper>();
        // The log file is written under the app's file folder, where both the mail and the backup
        // pick it up.
        var logs = Directory.CreateDirectory(Path.Combine(storage.FileFolderPath, "_logs")).FullName;
        File.WriteAllText(Path.Combine(logs, "app.log"), "a day on site");
        // The outbox may not exist yet, and any folders already in it belong to earlier mails.
        var sent = Directory.Exists(OutboxEmailTask.OutboxFolder) ? Directory.GetDirectories(OutboxEmailTask.OutboxFolder) : new string[0];

        // The mail folder is expected to exist as soon as this command returns.
        settings.SendLogCommand.Execute();

        // The set difference isolates the new mail, and Single fails on none or on several.
        var mail = Assert.Single(Directory.GetDirectories(OutboxEmailTask.OutboxFolder).Except(sent));
        Assert.Equal("a day on site", File.ReadAllText(Path.Combine(mail, "app.log")));
        Assert.Contains("Subject: RentaNia Logger File", File.ReadAllText(Path.Combine(mail, "mail.txt")));

        await settings.CreateBackupDataCommand.ExecuteAsync();

        // Exactly one backup zip is expected in the folder of BackupFilePath.
        var zip = Assert.Single(Directory.GetFiles(Path.GetDirectoryName(storage.BackupFilePath), "*_backup_*.zip"));
        using var archive = ZipFile.OpenRead(zip);
        // The database file sits at the archive's root and must not be empty.
        Assert.Contains(archive.Entries, e => e.FullName == Path.GetFileName(storage.DatabasePath) && e.Length > 0);
        // Entry names use forward slashes whatever the platform.
        Assert.Contains(archive.Entries, e => e.FullName == "_logs/app.log");
    }

    [Fact]
    public async Task LogoutOpensLoginAndAnotherUsersLoginClearsTheData()
    {
        var (app, settings) = await OpenAsync();

        settings.LogoutCommand.Execute();

        // Logout navigates in the background, so the test polls for the login page.
        await ViewModelApp.Until(() => app.Navigation.TopViewModel is LoginPageViewModel, "the login page");
        Assert.False(app.Ioc.Resolve<ILoginService>().IsUserLogedIn());
        // The stored password is cleared; null counts as empty.
        Assert.Empty(app.Settings.UserPassword ?? string.Empty);
        // Logout alone keeps the downloaded data.
        Assert.NotEmpty(await app.Ioc.Resolve<IProjectsService>().GetDownloadedProjectsAsync());

        var login = app.Top<LoginPageViewModel>();
        // Filled in directly, without the email validation command.
        login.UserEmail = "second.user@site.example";
        login.UserPassword = "second-pass-2";
        await login.LoginCommand.ExecuteAsync();

        // The erase confirmation is answered yes by default, so the old user's data is removed.
        Assert.Equal($"{app.Text.GetText("ConfirmDataErasingTitle")}: {app.Text.GetText("ConfirmDataErasingText")}", app.Dialogs.Confirms.Last());
        app.Top<ProjectsPageViewModel>();
        Assert.Equal("Second User", app.Ioc.Resolve<IUserDataService>().UserName);
        Assert.Empty(await app.Ioc.Resolve<IProjectsService>().GetDownloadedProjectsAsync());
        Assert.Empty(app.Dialogs.Alerts);
    }

    [Fact]
    public async Task LicencesReleaseNotesAndPrivacyPolicyOpenInTheBrowser()
    {
        var (app, settings) = await OpenAsync();
        // The listener writes into a StringWriter that is read once the commands have run.
        var listener = new TextWriterTraceListener(new StringWriter());
        // Declared outside the try block so the assertion after it can use it.
        string licence = null;
        Trace.Listeners.Add(listener);
        try
        {
            settings.ViewReleaseNotesCommand.Execute();
            settings.ViewPrivacyPolicyCommand.Execute();
            settings.ViewLicensesCommand.Execute();
            await ViewModelApp.Until(() => app.Navigation.TopViewModel is LicensesPageViewModel, "the licences page");
            var licences = app.Top<LicensesPageViewModel>();
            Assert.Equal(app.Text.GetText("LicensesText"), licences.Title);
            licence = licences.LicensesDictionary.First().Value;
            // The licence entry's value is the address it opens.
            licences.ViewLicenseCommand.Execute(licence);
        }
        finally
        {
            // Removed in finally so the listener does not keep collecting other tests' output.
            Trace.Listeners.Remove(listener);
        }

        // The browser stand-in writes each address it is asked to open to the trace.
        var opened = listener.Writer.ToString().Split('\n').Where(l => l.StartsWith("Browser opens ")).Select(l => l.Substring(14).Trim());
        // The addresses appear in the order the commands ran.
        Assert.Equal(new[] { app.Text.GetText("ReleaseNotesUrl"), app.Text.GetText("PrivacyPolicyUrl"), licence }, opened);
    }
}
