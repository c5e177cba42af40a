/*
 * Tests the repositories and the search provider against a fresh seeded database from
 * TestDatabase. Each test opens its own database, seeds it and resolves repositories from the IoC
 * container. It then checks reads with children, literal-text search, local id generation, list
 * queries, sync status handling and deletes. The seeded ids (project 1, floor 11, rooms 13 and 14,
 * plan 51, items 21 and 22) are the numbers the assertions rely on.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DataAccess.Database.Repositories;
using DataAccess.Interfaces;
using DataAccess.Providers;
using Models;
using Models.Audit;
using Xunit;

namespace RentaNia.Tests.DataAccess;

public class DataAccessTests
{
    [Fact]
    public async Task ItemIsReadBackWithItsChildren()
    {
        var ioc = await TestDatabase.Open().Seed();
        var items = ioc.Resolve<IPenetrationRepository>();

        // Item 21 is loaded with its attribute, the attribute's values and conditional values, its
        // product and its image.
        var item = await items.GetPenetrationFullById(21, null);
        var standard = Assert.Single(item.PenetrationAttributes).PenetrationStandardAttributesEntity;
        Assert.Equal("Smith", Assert.Single(standard.AttributeValues).Value);
        Assert.Single(standard.ConditionalAttribute.ConditionalAttributesValues);
        Assert.Equal("Collar", Assert.Single(item.PenetrationAdditionalProducts).Name);
        Assert.Single(item.PenetrationImages);

        var ids = new IdProvider();
        // IdProvider supplies the id for a locally created item; the thread test below shows such
        // ids are negative.
        var created = TestDatabase.Item(ids.GetId(), "New", 13, SyncStatus.Updated);
        created.LocalUniqueId = ids.GetLocalUniqueId().ToString();
        await items.AddAsync(created);
        // The new item is read back by its local id together with its local unique id.
        Assert.Equal("New", (await items.GetPenetrationFullById(created.Id.Value, created.LocalUniqueId)).PenetrationLabel);
        // GetFullByIdAsync fills Parent, so room 13 comes back with floor 11.
        Assert.Equal("Floor A", (await ioc.Resolve<IHierarchyValueRepository>().GetFullByIdAsync(13)).Parent.Name);
    }

    [Fact]
    public async Task SearchFindsProjectsHierarchiesAndItemsByLiteralText()
    {
        var search = (await TestDatabase.Open().Seed()).Resolve<IDatabaseSearchProvider>();

        // "%", "_" and "!" match only themselves; project 3 (being deleted) is left out.
        Assert.Equal(new long[] { 1 }, (await search.GetProjects("50%")).Select(p => p.Id));
        // The underscore in "m_1" is matched literally, so Room_1 is found and Room11 is not. The
        // row also carries the parent and project names.
        var room = Assert.Single(await search.GetHierarchies("m_1"));
        Assert.Equal(("Room_1", "Floor A", "Tower 50%"), (room.Name, room.ParentName, room.ProjectName));
        // Likewise "!" is literal and matches only item 21's label P!1.
        Assert.Equal(21, Assert.Single(await search.GetItems("P!1")).Id);
        // Item search also matches attribute values case-insensitively: "smith" finds item 21
        // through its Installer value. The row carries the category name and both hierarchy level
        // names.
        var item = Assert.Single(await search.GetItems("smith"));
        Assert.Equal(("Fire", "Floor A", "Room_1"), (item.CategoryName, item.Hierarchy1LevelName, item.Hierarchy2LevelName));
        Assert.Equal(21, Assert.Single(await search.GetItemsByQrCode("QR-9")).Id);
    }

    [Fact]
    public void NewLocalIdsAreNegativeAndUniqueAcrossThreads()
    {
        var ids = new IdProvider();
        // Twenty thousand parallel draws check generation under concurrency: every id is negative,
        // every apply order is positive, and neither has a duplicate.
        var all = Enumerable.Range(0, 20000).AsParallel().Select(_ => (id: ids.GetId(), order: ids.GetApplyOrder())).ToList();
        Assert.True(all.All(x => x.id < 0 && x.order > 0));
        Assert.Equal((all.Count, all.Count), (all.Select(x => x.id).Distinct().Count(), all.Select(x => x.order).Distinct().Count()));
    }

    [Fact]
    public async Task HierarchyListItemListMarkersAndFloorPlans()
    {
        var ioc = await TestDatabase.Open().Seed();
        var hierarchies = ioc.Resolve<IHierarchyValueRepository>();
        // With no parent id, project 1's top level is returned: floor 11 with its two items 21 and
        // 22.
        Assert.Equal(2, Assert.Single(await hierarchies.GetHierarchiesWithItemsCount(1, null)).ItemsCount);
        var rooms = await hierarchies.GetHierarchiesWithItemsCount(1, 11);
        // Under floor 11, rooms 13 and 14 each count their one item.
        Assert.Equal(new[] { ("Room_1", 1), ("Room11", 1) }, rooms.Select(r => (r.Name, r.ItemsCount)).OrderBy(r => r.Name));

        var items = ioc.Resolve<IPenetrationRepository>();

        // Category 2 and room 13 give item 21 alone, with its Installer value and category colour;
        // with no room, both items are listed.
        var row = Assert.Single(await items.GetPenetrationInfoList(1, new List<long> { 2 }, 13));
        Assert.Equal(("P!1", "Smith", "#f00"), (row.PenetrationLabel, row.Installer, row.Color));
        Assert.Equal(2, (await items.GetPenetrationInfoList(1, new List<long> { 2 }, null)).Count);
        // With item 21 passed last, the markers on plan 51 under floor 11 come back as item 22
        // alone.
        Assert.Equal("P11", Assert.Single(await items.GetAllMarkers(51, 11, new List<long> { 2 }, 21)).Title);

        var plans = ioc.Resolve<IFloorPlanRepository>();
        // Plan 51 is assigned to floor 11 and carries its metadata; asked for room 13, the same
        // plan is listed as unassigned.
        var plan = Assert.Single(await plans.GetAllWithAssignmentsAsync(1, 11));
        Assert.True(plan.IsAssigned && plan.FloorPlanMetadata.MaxZoom == 5);
        Assert.False(Assert.Single(await plans.GetAllWithAssignmentsAsync(1, 13)).IsAssigned);
    }

    [Fact]
    public async Task ProjectInfoTellsStateAndPendingChanges()
    {
        var projects = (await TestDatabase.Open().Seed()).Resolve<IProjectDetailsRepository>();

        // All three seeded project details are returned, including project 3, which is being
        // deleted.
        Assert.Equal(3, (await projects.GetAll()).Count);
        var info = await projects.GetProjectInfo(1);
        Assert.True(info.IsDownloaded && info.IsPenetrationUpdated && info.IsProductUpdated && info.IsImagesDownloading);
        Assert.False(info.IsDeleting || info.IsHierarchyUpdated);
        // InstancesCount is 2 here, matching project 1's two seeded items.
        Assert.Equal(2, info.InstancesCount);
        // The Delete sync command seeded for project 3 is what marks it as deleting.
        Assert.True((await projects.GetProjectInfo(3)).IsDeleting);
        Assert.Equal(1, Assert.Single(await projects.GetProjectsForImagesForDownload()).Id);
    }

    [Fact]
    public async Task DmcCodeIsUniqueUnlessAnotherItemHoldsAllThreeParts()
    {
        var ioc = await TestDatabase.Open().Seed();
        await ioc.Add(new PenetrationStandardAttributesEntity { Id = 65, ProjectId = 1, CategoryId = 3 });
        // Item 21 gets the three DMC parts Batch B, Article A and Serial S in category 3.
        await ioc.Add(new[] { "Batch Number", "Article Number", "Serial Number" }.Select((name, i) => new PenetrationAttributeEntity
        { Id = 42 + i, ProjectId = 1, CategoryId = 3, PenetrationId = 21, PenetrationStandardAttributesEntityId = 65, Name = name, SelectedValue = "BAS"[i].ToString() }).ToArray());
        var attributes = ioc.Resolve<IPenetrationAttributeRepository>();

        // Item 22 may not reuse all three parts held by item 21, but item 21 may keep its own.
        Assert.False(await attributes.IsUniqueDmc(1, 3, 22, "B", "A", "S"));
        Assert.True(await attributes.IsUniqueDmc(1, 3, 21, "B", "A", "S"));
        // This lookup takes the parts in a different order from IsUniqueDmc: A, B, S here finds
        // item 21 and its project name.
        var owner = await ioc.Resolve<IPenetrationRepository>().GetPenetrationByDmc("A", "B", "S", 1);
        Assert.Equal(("P!1", "Tower 50%"), (owner.PenetrationLabel, owner.ProjectName));
    }

    [Fact]
    public async Task SyncCollectsChangesAndSettlesThemAfterUpload()
    {
        var ioc = await TestDatabase.Open().Seed();
        var deleted = TestDatabase.Item(23, "Gone", 13, SyncStatus.Updated);
        deleted.IsDeleted = true;
        // Item -5 has a local negative id and counts as created, 21 stays updated, and 23 is
        // flagged deleted. Product -7 is created, while seeded product 71 is updated.
        await ioc.Add(TestDatabase.Item(-5, "Local", 13, SyncStatus.Updated), deleted);
        await ioc.Add(new PenetrationProductEntity { Id = -7, PenetrationId = 21, SyncStatus = SyncStatus.Updated });
        var sync = ioc.Resolve<ISyncMachineRepository>();

        var bean = await sync.GetChangedEntityFor<PenetrationEntity>(1);
        Assert.Equal((-5L, 21L, 23L), (bean.Created.Single().Id.Value, bean.Updated.Single().Id.Value, bean.Deleted.Single().Id.Value));
        var products = await sync.GetChangedPenetrationProductsEntity(1);
        Assert.Equal((-7L, 71L), (products.Created.Single().Id.Value, products.Updated.Single().Id.Value));

        // Uploaded: the server holds the local rows; a failed transaction puts the rest back.
        await sync.SetSyncStatusToSentFor(bean.Created.Concat(bean.Updated).Concat(bean.Deleted));
        await sync.SetSyncStatusToSentFor(products.Created.Concat(products.Updated));
        // Created rows that were sent are removed; the sent updated and deleted rows are then set
        // back to updated.
        await sync.DeleteUploadedCreatedEntitiesFor<PenetrationEntity>(1);
        await sync.DeleteUploadedCreatedPenetrationProductsEntityFor(1);
        await sync.SetSyncStatusToUpdateFor<PenetrationEntity>(1);
        await sync.SetSyncStatusToUpdateForPenetrationProducts(1);

        // After this, nothing is created, and items 21 and 23 remain as updated and deleted.
        // Product 71 remains updated.
        bean = await sync.GetChangedEntityFor<PenetrationEntity>(1);
        Assert.Equal((0, 1, 1), (bean.Created.Count, bean.Updated.Count, bean.Deleted.Count));
        products = await sync.GetChangedPenetrationProductsEntity(1);
        Assert.Equal((0, 1), (products.Created.Count, products.Updated.Count));
    }

    [Fact]
    public async Task ProjectDataIsDeletedByProjectAndAllDataOnReset()
    {
        var ioc = await TestDatabase.Open().Seed();
        var other = TestDatabase.Item(91, "Other", 13, SyncStatus.Synced);
        other.ProjectId = 2;
        await ioc.Add(other);
        await ioc.Add(new PenetrationStandardAttributesEntity { Id = 92, ProjectId = 2, CategoryId = 2 });
        await ioc.Add(new PenetrationAttributeEntity { Id = 93, ProjectId = 2, PenetrationId = 91, PenetrationStandardAttributesEntityId = 92 });
        await ioc.Add(new PenetrationProductEntity { Id = 94, PenetrationId = 91 });
        // Rows in project 2, and an audit row in project 1, show which removals are scoped to a
        // project.
        await ioc.Add(new AuditPenetrationEntity { Id = 96, ProjectId = 1 });

        var conditionals = ioc.Resolve<IConditionalAttributeRepository>();
        // Conditional values are removed before their conditional attributes, and attributes and
        // products before the items they belong to.
        await conditionals.RemoveConditionalAttributesValues(1);
        await conditionals.RemoveConditionalAttributes(1);
        await ioc.Resolve<IPenetrationAttributeRepository>().Remove(1);
        await ioc.Resolve<IPenetrationProductRepository>().Remove(1);
        await ioc.Resolve<IPenetrationRepository>().RemoveRangeAsync(p => p.ProjectId == 1);

        // Only project 2's item, attribute and product survive; the conditional tables are left
        // empty.
        Assert.Equal(91, Assert.Single(await ioc.All<PenetrationEntity>()).Id);
        Assert.Equal(93, Assert.Single(await ioc.All<PenetrationAttributeEntity>()).Id);
        Assert.Equal(94, Assert.Single(await ioc.All<PenetrationProductEntity>()).Id);
        Assert.Empty(await ioc.All<ConditionalAttributeEntity>());
        Assert.Empty(await ioc.All<ConditionalAttributeValueEntity>());

        // RefreshTables empties every table, including the audit row that the per-project removals
        // left in place.
        ioc.Resolve<IContextProvider>().RefreshTables();
        Assert.Empty(await ioc.All<PenetrationEntity>());
        Assert.Empty(await ioc.All<AuditPenetrationEntity>());
    }
}
