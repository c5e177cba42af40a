/*
 * Drives the app's sync machine end to end against the in-process server from ServerFixture. Each
 * test builds a fresh container through SyncApp and downloads a project. It then changes data
 * either locally through the app's services or directly in the server's Store under its Gate lock,
 * runs a sync, and compares the server's live records with the local repositories. Server
 * behaviour is steered through Store properties (CommitDelay, MinimalClientVersion, Down), which
 * each test puts back in a finally block so later tests in the shared collection meet a normal
 * server. Every test also checks the error list SyncApp collects from the app's start.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using CrossCutting.Enums;
using CrossCutting.Events;
using CrossCutting.Interfaces;
using DataAccess.Interfaces;
using Models;
using Models.Synchronization.Commands;
using Models.Transactions;
using RentaNia.Tests.BusinessLogic;
using RentaNia.Tests.Networking;
using RentaNia.Tests.ViewModels;
using Server;
using SyncMachine.Interfaces;
using Xunit;

namespace RentaNia.Tests.SyncMachine;

/// <summary>
/// Project 101 is only read (the conflict is rolled back); the tests that change the server's
/// data do it in project 102, on records of their own.
/// </summary>
[Collection(ServerCollection.Name)]
public class SyncMachineTests
{
    /// <summary>
    /// Project ids as keyed in Store.Projects; the same value is passed to the app's services and
    /// to OnServer.
    /// </summary>
    private const long Tower = 101, Hall = 102;
    /// <summary>
    /// One instance is shared by every test class in the Server collection, so the logged-in
    /// clients and the server store outlive a single test.
    /// </summary>
    private readonly ServerFixture server;

    public SyncMachineTests(ServerFixture server) => this.server = server;

    [Fact]
    public async Task DownloadedProjectIsReadBackFromTheLocalDatabase()
    {
        // When this returns, the DownLoadZeroDelta sync has already reported SyncFinished, so
        // everything below reads only what the download left in the local database.
        var (ioc, errors) = await SyncApp.DownloadedAsync(server, Tower);

        var details = await ioc.Resolve<IProjectsService>().GetProjectDetailsAsync(Tower);
        Assert.True(details.IsDownloaded);
        // The local project must carry the same version the server store holds, showing the
        // download recorded the version it received.
        Assert.Equal(server.Server.Store.Projects[Tower].Version, details.Project.Version);
        Assert.Equal(3, details.Project.Hierarchies.Count);
        // Both sides are ordered by LocalUniqueId so row order does not matter; equal sequences
        // mean every live server item arrived and no other item exists locally.
        Assert.Equal(server.OnServer<PenetrationEntity>(Tower).Select(p => p.LocalUniqueId).OrderBy(id => id),
                     (await ioc.Local<PenetrationEntity>(p => p.ProjectId == Tower)).Select(p => p.LocalUniqueId).OrderBy(id => id));
        Assert.Equal(server.OnServer<HierarchyValueEntity>(Tower).Count, (await ioc.Local<HierarchyValueEntity>(h => h.ProjectId == Tower)).Count);
        var plan = (await ioc.Local<FloorPlanEntity>(f => f.ProjectId == Tower)).Single();
        // The plan's Path is turned into a file path by ILocalStorageProvider.GetFullPath; the
        // next check needs the tile file itself on disk, not just its row.
        Assert.EndsWith(".mbtiles", plan.Path);
        Assert.True(File.Exists(ioc.Resolve<ILocalStorageProvider>().GetFullPath(plan.Path)));
        // The list holds every error the app queued since StartAsync, so it also covers the login
        // and the download.
        Assert.Empty(errors);
    }

    [Fact]
    public async Task LocalChangesReachTheServerInOneTransaction()
    {
        var store = server.Server.Store;
        // The attribute definition is put straight into the server store before the download, so
        // the app receives it and the item's attribute below can point at comment.Id.
        var comment = new PenetrationStandardAttributesEntity { Id = store.NextId(), ProjectId = Hall, CategoryId = 2, Name = "Comment", Type = "FreeText", IsEditable = true };
        // All store changes are made under store.Gate, the same lock OnServer takes when reading.
        lock (store.Gate) store.Projects[Hall].Stamp(comment, true);
        var (ioc, errors) = await SyncApp.DownloadedAsync(server, Hall);
        var ids = ioc.Resolve<IIdProvider>();
        // Taken before the sync; after it exactly two new audit entries are expected.
        var audits = store.Projects[Hall].Audits.Count;

        // A new axis in the hall, then a new item on it with an attribute, a product and a photo,
        // all through the app's services.
        var axis = new HierarchyValueEntity { ProjectId = Hall, HierarchyId = 232, ParentId = 241, Name = "Axis " + ids.GetApplyOrder() };
        // The item below links to the axis by axis.Id and axis.LocalUniqueId as they stand after
        // this call, and the sync must map that link to the server's id for the
        // HierarchyLevelTwoId check to hold.
        Assert.True(await ioc.Resolve<IHierarchyService>().AddHierarchyValueAsync(axis));
        var penetrations = ioc.Resolve<IPenetrationService>();
        // The LocalUniqueId from the app's id provider is how the test finds this item on the
        // server after the sync.
        var item = new PenetrationEntity
        {
            ProjectId = Hall, CategoryId = 2, PenetrationLabel = "A-" + axis.Name, LocalUniqueId = ids.GetLocalUniqueId().ToString(),
            HierarchyLevelOneId = 241, HierarchyLevelTwoId = axis.Id, HierarchyLevel2LocalUniqueId = axis.LocalUniqueId
        };
        item.PenetrationAttributes = new List<PenetrationAttributeEntity> { new PenetrationAttributeEntity
        {
            // PenetrationStandardAttributesEntityId ties the value to the definition created on
            // the server above; SyncStatus.Updated marks the row as one to send.
            Id = ids.GetId(), LocalUniqueId = ids.GetLocalUniqueId().ToString(), ProjectId = Hall, CategoryId = 2, Name = "Comment", Type = "FreeText",
            PenetrationStandardAttributesEntityId = comment.Id.Value, PenetrationLocalUniqueId = item.LocalUniqueId, SelectedValue = "torqued", SyncStatus = SyncStatus.Updated
        } };
        item.PenetrationAdditionalProducts = new List<PenetrationProductEntity> { new PenetrationProductEntity { Name = "Anchor", Quantity = 3, SyncStatus = SyncStatus.Updated } };
        await penetrations.SaveAsync(item);
        // The photo gets a folder of its own under the test data folder; SaveImagesAsync attaches
        // it with the category "Post" that the server must report back.
        var photo = Path.Combine(TestEnvironment.NewFolder(), "photo_1.png");
        await File.WriteAllBytesAsync(photo, Placeholders.Png(8, 8));
        await penetrations.SaveImagesAsync(new List<PenetrationImageEntity> { new PenetrationImageEntity { Path = photo, ImageCategory = "Post" } }, item);

        // Waits up to 60 seconds for SyncFinished of this project with SyncType.Synchronize; a
        // timeout fails the test.
        await ioc.SyncAsync(Hall);

        // On the server the axis has an id of its own and is found by the LocalUniqueId the app
        // gave it.
        var serverAxis = server.OnServer<HierarchyValueEntity>(Hall).Single(h => h.LocalUniqueId == axis.LocalUniqueId);
        Assert.Equal(241, serverAxis.ParentId);
        var serverItem = server.OnServer<PenetrationEntity>(Hall).Single(p => p.LocalUniqueId == item.LocalUniqueId);
        Assert.Equal(serverAxis.Id, serverItem.HierarchyLevelTwoId);
        Assert.Equal("torqued", server.OnServer<PenetrationAttributeEntity>(Hall).Single(a => a.PenetrationId == serverItem.Id).SelectedValue);
        Assert.Equal(3, server.OnServer<PenetrationProductEntity>(Hall).Single(p => p.PenetrationId == serverItem.Id).Quantity);
        Assert.Equal("Post", server.OnServer<PenetrationImageEntity>(Hall).Single(i => i.PenetrationId == serverItem.Id).ImageCategory);
        // Exactly two audit entries were added by this one sync.
        Assert.Equal(audits + 2, store.Projects[Hall].Audits.Count);

        // The local rows now carry the server's ids, and a later change goes up as an update.
        var local = await penetrations.GetPenetrationFullById(serverItem.Id.Value, item.LocalUniqueId);
        // The row is now found under the server's Id together with its original LocalUniqueId and
        // is marked Synced.
        Assert.Equal(SyncStatus.Synced, local.SyncStatus);
        local.Coordinates = "10.5;20.5";
        // A second sync must send the new coordinates as a change to the same server record,
        // looked up below by serverItem.Id.
        await penetrations.SaveAsync(local);
        await ioc.SyncAsync(Hall);

        Assert.Equal("10.5;20.5", server.OnServer<PenetrationEntity>(Hall).Single(p => p.Id == serverItem.Id).Coordinates);
        // No item of the project may keep a negative Id or a status other than Synced once both
        // syncs finished.
        Assert.Empty(await ioc.Local<PenetrationEntity>(p => p.ProjectId == Hall && (p.Id < 0 || p.SyncStatus != SyncStatus.Synced)));
        // No transaction of the project is left locally after the syncs.
        Assert.Empty(await ioc.Local<TransactionEntity>(t => t.ProjectId == Hall));
        Assert.Empty(errors);
    }

    [Fact]
    public async Task RecordDeletedOnTheServerIsRemovedLocallyOnTheNextSync()
    {
        var store = server.Server.Store;
        // Created straight in the server store with a fixed LocalUniqueId, so the download brings
        // it in under the server's Id.
        var axis = new HierarchyValueEntity { Id = store.NextId(), ProjectId = Hall, HierarchyId = 232, Level = 2, ParentId = 241, Name = "Axis to go", LocalUniqueId = "hv-to-go" };
        lock (store.Gate) store.Projects[Hall].Stamp(axis, true);
        var (ioc, errors) = await SyncApp.DownloadedAsync(server, Hall);
        Assert.Single(await ioc.Local<HierarchyValueEntity>(h => h.Id == axis.Id));

        // The deletion is marked on the server through IsDeleted and the record is stamped again,
        // so the next sync has to remove the local row.
        lock (store.Gate)
        {
            axis.IsDeleted = true;
            store.Projects[Hall].Stamp(axis, false);
        }
        await ioc.SyncAsync(Hall);

        Assert.Empty(await ioc.Local<HierarchyValueEntity>(h => h.Id == axis.Id));
        // After the sync the local project version must match the server's current version.
        Assert.Equal(store.Projects[Hall].Version, (await ioc.Resolve<IProjectsService>().GetProjectDetailsAsync(Hall)).Project.Version);
        Assert.Empty(errors);
    }

    [Fact]
    public async Task RemovedProjectLeavesNoLocalData()
    {
        var (ioc, errors) = await SyncApp.DownloadedAsync(server, Tower);

        // The delete runs through the sync machine as well; RunAsync waits for its SyncFinished
        // with SyncType.Delete.
        await ioc.RunAsync(Tower, SyncType.Delete, projects => projects.DeleteProjectAsync(Tower));

        // Items, floor plans and project details of Tower must all be gone locally.
        Assert.Empty(await ioc.Local<PenetrationEntity>(p => p.ProjectId == Tower));
        Assert.Empty(await ioc.Local<FloorPlanEntity>(f => f.ProjectId == Tower));
        Assert.Empty(await ioc.Local<ProjectDetailsEntity>(p => p.ProjectId == Tower));
        Assert.Empty(errors);
    }

    [Fact]
    public async Task CommitTheServerIsStillRunningIsWaitedFor()
    {
        var (ioc, errors) = await SyncApp.DownloadedAsync(server, Hall);
        var axis = new HierarchyValueEntity { ProjectId = Hall, HierarchyId = 232, ParentId = 241, Name = "Axis slow" };
        Assert.True(await ioc.Resolve<IHierarchyService>().AddHierarchyValueAsync(axis));

        // For one second the server's commit has not finished; the sync must wait for it instead
        // of failing.
        server.Server.Store.CommitDelay = System.TimeSpan.FromSeconds(1);
        // The delay is set back in finally so later tests get prompt commits even if this sync
        // fails.
        try { await ioc.SyncAsync(Hall); }
        finally { server.Server.Store.CommitDelay = System.TimeSpan.Zero; }

        var serverAxis = server.OnServer<HierarchyValueEntity>(Hall).Single(h => h.LocalUniqueId == axis.LocalUniqueId);
        // Once the slow commit finished, the local axis is stored under the id the server gave it.
        Assert.Single(await ioc.Local<HierarchyValueEntity>(h => h.Id == serverAxis.Id));
        Assert.Empty(errors);
    }

    [Fact]
    public async Task ServerThatNeedsANewerAppStopsTheSync()
    {
        var (ioc, errors) = await SyncApp.DownloadedAsync(server, Hall);
        var projects = ioc.Resolve<IProjectsService>();
        // Here completion is observed through SyncRestarted, not through RunAsync's SyncFinished
        // handler.
        var restarted = new TaskCompletionSource();
        projects.SyncRestarted += (_, _) => restarted.TrySetResult();
        var store = server.Server.Store;
        var minimal = store.MinimalClientVersion;

        // This required version is above the app's own, so the server demands an update.
        store.MinimalClientVersion = "999.0";
        try
        {
            await projects.SynchronizeProjectAsync(Hall);
            await restarted.Task.WaitAsync(System.TimeSpan.FromSeconds(30));
        }
        finally { store.MinimalClientVersion = minimal; }

        // Exactly one error is queued, and it is MandatoryUpdate.
        Assert.Equal(ErrorState.MandatoryUpdate, Assert.Single(errors));
        // The stopped sync leaves no Synchronize command in the sync machine and no transaction
        // for the project.
        Assert.Empty(await ioc.Resolve<ISyncMachineService>().GetSyncingProjects(SyncType.Synchronize));
        Assert.Empty(await ioc.Local<TransactionEntity>(t => t.ProjectId == Hall));
    }

    [Fact]
    public async Task QrCodeTakenOnTheServerIsAConflictAndTheItemStaysToSend()
    {
        var (ioc, errors) = await SyncApp.DownloadedAsync(server, Tower);
        var conflicts = new List<SyncFailedErrorEventArgs>();
        // The cast with as turns any other kind of error event into a null entry, which the checks
        // on error below would fail on.
        ioc.Resolve<INotificationQueue>().ErrorOccurredEvent += (_, e) => conflicts.Add(e as SyncFailedErrorEventArgs);
        var item = new PenetrationEntity
        {
            ProjectId = Tower, CategoryId = 1, PenetrationLabel = "P-clash", QrCode = "QR0000000001", LocalUniqueId = ioc.Resolve<IIdProvider>().GetLocalUniqueId().ToString(),
            HierarchyLevelOneId = 141, PenetrationAttributes = new List<PenetrationAttributeEntity>(), PenetrationAdditionalProducts = new List<PenetrationProductEntity>()
        };
        await ioc.Resolve<IPenetrationService>().SaveAsync(item);

        await ioc.SyncAsync(Tower);

        var error = Assert.Single(conflicts);
        Assert.Equal(ErrorState.SyncFailed, Assert.Single(errors));
        // The conflict is reported as QrCodeAlredyExisted, with the item's label and its
        // category's name.
        Assert.Equal(SyncFailedErrorState.QrCodeAlredyExisted, error.SyncFailedError);
        Assert.Equal(("P-clash", "Fire stopping"), (error.ErrorItemName, error.ErrorItemCategoryName));
        // The refused item is not on the server, yet locally it stays Updated so it is sent again
        // on a later sync.
        Assert.DoesNotContain(server.OnServer<PenetrationEntity>(Tower), p => p.LocalUniqueId == item.LocalUniqueId);
        Assert.Equal(SyncStatus.Updated, (await ioc.Local<PenetrationEntity>(p => p.LocalUniqueId == item.LocalUniqueId)).Single().SyncStatus);
        Assert.Empty(await ioc.Local<TransactionEntity>(t => t.ProjectId == Tower));
    }

    [Fact]
    public async Task SyncWithTheServerDownKeepsItsCommandForTheResume()
    {
        var (ioc, errors) = await SyncApp.DownloadedAsync(server, Hall);

        // While Down is set the server is unreachable; the finally block clears it even if the
        // wait fails.
        server.Server.Store.Down = true;
        try
        {
            await ioc.Resolve<IProjectsService>().SynchronizeProjectAsync(Hall);
            // No SyncFinished is awaited here; the test polls until the failed sync has queued its
            // error.
            await ViewModelApp.Until(() => errors.Any(), "the sync's error");
        }
        finally { server.Server.Store.Down = false; }

        Assert.Equal(ErrorState.BadConnections, Assert.Single(errors));
        // The Synchronize command for Hall stays in the sync machine, ready to resume.
        Assert.Equal(new[] { Hall }, await ioc.Resolve<ISyncMachineService>().GetSyncingProjects(SyncType.Synchronize));
    }
}
