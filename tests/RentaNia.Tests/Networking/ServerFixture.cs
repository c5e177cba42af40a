using System;
using System.Linq;
using System.Threading.Tasks;
using CrossCutting.Providers;
using CrossCutting.Services;
using Networking.Authenticators;
using Networking.Providers;
using Networking.Providers.UploadEntitiesProviders;
using Server;
using Xunit;
using Hosts = CrossCutting.Services.Environment;

namespace RentaNia.Tests.Networking
{
    /// <summary>
    /// Runs after the parallel collections and alone, because these tests share the stored
    /// credentials, offline flag and the providers' static clients and cancellation sources.
    /// </summary>
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
        public const string Name = "Server";
    }

    /// <summary>
    /// Starts the stand-in server in-process on a free loopback port, points every host of the
    /// app's Environment at it, and joins the providers as the app's IoC registrations do.
    /// </summary>
    public sealed class ServerFixture : IAsyncLifetime
    {
        public const string Email = "field.user@site.example";
        public const string Password = "field-pass-1";

        // One server per process: the providers' HttpClients read the hosts once, in their static constructors.
        private static readonly Lazy<Task<RunningServer>> Shared = new Lazy<Task<RunningServer>>(async () =>
        {
            var server = await ServerHost.StartAsync();
            foreach (var host in typeof(Hosts).GetProperties().Where(p => p.Name.EndsWith("Host") && p.PropertyType == typeof(string)))
                host.SetValue(null, server.BaseUrl);
            return server;
        });

        public RunningServer Server { get; private set; }
        public SettingsStorageService Settings { get; private set; }
        public Connection Connection { get; private set; }
        public LoginProvider Login { get; private set; }
        public ProjectsProvider Projects { get; private set; }
        public SyncMachineProvider Sync { get; private set; }
        public TransactionProvider Transactions { get; private set; }
        public AppUpdateProvider AppUpdate { get; private set; }
        public UploadHierarchyValueProvider UploadHierarchyValues { get; private set; }
        public SurveyProvider Survey { get; private set; }

        public async Task InitializeAsync()
        {
            Server = await Shared.Value;
            Settings = new SettingsStorageService(new SecureStorageProvider(), new PreferencesStorageProvider());
            Settings.IsOfflineMode = false;
            Connection = new Connection(Settings, new TestLog());
            Login = new LoginProvider(new DeviceInfoService(Settings), Connection, Settings);
            Projects = new ProjectsProvider(Login, Connection);
            Sync = new SyncMachineProvider(Login, Connection);
            Transactions = new TransactionProvider(Login, Connection);
            AppUpdate = new AppUpdateProvider(Login, Connection);
            UploadHierarchyValues = new UploadHierarchyValueProvider(Login, Connection);
            Survey = new SurveyProvider(Connection, new SurveyAuthenticator(Settings, new SurveyHelpersProvider(Login, Connection)));
        }

        /// <summary>Stores the credentials, as the login screen does, and logs in with them.</summary>
        public async Task LogInAsync()
        {
            Settings.SaveUserCredentials(Email, Password);
            var response = await Login.Login();
            Assert.Equal(0, response.ErrorId);
        }

        public Task DisposeAsync() => Task.CompletedTask;
    }
}
