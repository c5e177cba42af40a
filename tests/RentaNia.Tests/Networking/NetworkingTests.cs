/*
 * Exercises the networking services against the test server held by ServerFixture. The tests cover
 * login outcomes, offline mode, session renewal, project lists, and project deltas with their
 * images and floor plans. They also cover a hierarchy value uploaded inside a transaction, and
 * survey availability. Most tests call LogInAsync first, and the server store's state, such as its
 * Logins count and expired sessions, persists across tests in the collection.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using CrossCutting.Enums;
using Models;
using Models.Enums;
using Networking.Enums;
using Networking.Exceptions;
using Networking.Extensions;
using Xunit;

namespace RentaNia.Tests.Networking
{
    [Collection(ServerCollection.Name)]
    public class NetworkingTests
    {
        private readonly ServerFixture app;

        public NetworkingTests(ServerFixture app) => this.app = app;

        [Fact]
        public async Task LoginWithRightPasswordSucceeds()
        {
            // ErrorId carries the login outcome as a LoginState number.
            var response = await app.Login.Login(ServerFixture.Email, ServerFixture.Password);

            Assert.Equal(LoginState.Success, (LoginState)response.ErrorId);
        }

        [Fact]
        public async Task LoginWithWrongPasswordGivesInvalidCredentials()
        {
            var response = await app.Login.Login(ServerFixture.Email, "not-the-password");

            var state = (LoginState)response.ErrorId;
            Assert.Equal(LoginState.InvalidCredentials, state);
            // The invalid login state also converts to the matching ErrorState.
            Assert.Equal(ErrorState.InvalidCredentials, state.ConvertToErrorState());
        }

        [Fact]
        public async Task OfflineModeCancelsRequestsAsNoConnection()
        {
            await app.LogInAsync();
            // Offline mode is switched back in finally, so a failed assertion does not leave later
            // tests offline.
            app.Connection.IsOfflineMode = true;
            try
            {
                // The request fails with NoConnectionException instead of reaching the server.
                await Assert.ThrowsAsync<NoConnectionException>(() => app.AppUpdate.GetAppVersion());
            }
            finally
            {
                app.Connection.IsOfflineMode = false;
            }

            // After offline mode is left, the same call reaches the server again.
            Assert.Equal("1.0.0", (await app.AppUpdate.GetAppVersion()).MinimalSupportedVersion);
        }

        [Fact]
        public async Task ExpiredSessionIsAnsweredByOneRelogin()
        {
            await app.LogInAsync();
            // Logins is read after the sessions expire, so only the renewal is counted.
            app.Server.Store.ExpireSessions();
            var logins = app.Server.Store.Logins;

            var projects = await app.Projects.GetAssignedProjectsAsync();

            Assert.NotEmpty(projects);
            // Exactly one extra login: the expired session leads to one relogin, and the request
            // then succeeds.
            Assert.Equal(logins + 1, app.Server.Store.Logins);
        }

        [Fact]
        public async Task ProjectListHoldsTheUsersProjects()
        {
            await app.LogInAsync();

            var projects = (await app.Projects.GetAssignedProjectsAsync()).ToList();

            // The user's projects are 101 and 102; they are sorted here, so the server's order is
            // not checked.
            Assert.Equal(new long[] { 101, 102 }, projects.Select(p => p.ProjectId).OrderBy(id => id));
            Assert.Equal("North Tower", projects.Single(p => p.ProjectId == 101).ProjectName);
            Assert.Equal("#1E64C8", (await app.Projects.GetSubProjectColorAsync(102, 3)).CategoryColor);
        }

        [Fact]
        public async Task DeltaFromZeroCarriesTheProjectAndItsFiles()
        {
            await app.LogInAsync();
            var details = await app.Projects.GetProjectDetails(101);

            // Version 0 asks for everything, so the delta lists the project's created entities.
            var delta = await app.Sync.GetProjectDeltaAsync(101, 0);

            Assert.Equal(3, delta.HierarchyValueBean.Created.Count);
            Assert.Equal("P-1", delta.PenetrationItemBean.Created.Single().PenetrationLabel);
            Assert.Equal("Concrete", delta.ItemAttributeBean.Created.Single().SelectedValue);
            // A kind with nothing updated comes back as a null list rather than an empty one.
            Assert.Null(delta.SubProjectBean.Updated);
            // Asking from the project's current version returns no created hierarchy values.
            Assert.Null((await app.Sync.GetProjectDeltaAsync(101, details.Version)).HierarchyValueBean.Created);

            // Image and floor plan ids come from the delta's Created lists, and Single requires
            // exactly one entry in each.
            var image = await app.Sync.GetImage(delta.ImageBean.Created.Single().Id.Value);
            Assert.Equal("image/png", image.Headers.ContentType.MediaType);
            var floorPlanId = delta.AttachmentBean.Created.Single().Id.Value;
            Assert.Equal(400, (await app.Sync.GetFloorPlanDimension(floorPlanId)).Width);
            Assert.Equal(1, (await app.Sync.GetFloorPlanMetaData(floorPlanId)).MaxZoom);
            Assert.NotEmpty(await (await app.Sync.GetTilesFloorPlan(floorPlanId)).ReadAsByteArrayAsync());
        }

        [Fact]
        public async Task UploadedValueIsCommittedAndComesBackInTheNextDelta()
        {
            await app.LogInAsync();
            var version = (await app.Projects.GetProjectDetails(101)).Version;
            var transaction = await app.Transactions.InitTransactionAsync();
            // LocalUniqueId is fresh on each run so the created value can be found by it. The
            // server must resolve ParentLocalUniqueId to ParentId 142, which is checked below.
            var room = new HierarchyValueEntity
            {
                ProjectId = 101, HierarchyId = 133, Level = 3, Name = "Room 102", UserId = 1,
                ParentLocalUniqueId = "hv-142", LocalUniqueId = Guid.NewGuid().ToString()
            };

            await app.UploadHierarchyValues.CreateHierarchyValues(new[] { room }, transaction.TransactionId);
            // Before the commit, the transaction still reports the upload as in progress.
            Assert.Equal(TransactionStatus.DataUploadToServerInProgress, (await app.Transactions.GetTransactionStatus(transaction.TransactionId)).Status);
            await app.Transactions.CommitTransactionAsync(transaction.TransactionId);

            Assert.Equal(TransactionStatus.CommitSuccess, (await app.Transactions.GetTransactionStatus(transaction.TransactionId)).Status);
            // The committed value comes back in the delta taken from the version read before the
            // upload.
            var created = (await app.Sync.GetProjectDeltaAsync(101, version)).HierarchyValueBean.Created.Single();
            Assert.Equal(room.LocalUniqueId, created.LocalUniqueId);
            Assert.Equal(142, created.ParentId);
            Assert.True(created.Id > 0);
        }

        [Fact]
        public async Task SurveyAvailabilityIsAskedWithTheIssuedBearerToken()
        {
            await app.LogInAsync();

            // Only the application id the server knows answers true; the other arguments are the
            // same in both calls.
            Assert.True(await app.Survey.GetSurveyAvailability("YOUR_SURVEY_APPLICATION_ID", 1033, 1, ServerFixture.Email, ServerFixture.Email));
            Assert.False(await app.Survey.GetSurveyAvailability("other-app", 1033, 1, ServerFixture.Email, ServerFixture.Email));
        }
    }
}
