/*
 * Builds the database for the data access tests. TestStorageHelper points the file and database
 * paths at a new temp folder, and Open registers it with the IoC container before
 * DatabaseInitializer.Init. Extension methods add and list entities through the generic repository
 * for each type. Seed fills one fixed data set, sending some rows through their specific
 * repositories.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CrossCutting.Interfaces;
using CrossCutting.Services;
using DataAccess.Database;
using DataAccess.Database.Repositories;
using Models;
using Models.Synchronization.Commands;
using MvvmCross;
using MvvmCross.IoC;

namespace RentaNia.Tests.DataAccess;

/// <summary>Paths in a fresh temp folder, as a platform's LocalStorageHelper gives them.</summary>
public class TestStorageHelper : LocalStorageHelperBase
{
    /// <summary>
    /// Null is passed for both base constructor arguments; only the folder and the database path
    /// under it are set.
    /// </summary>
    public TestStorageHelper(string folder) : base(null, null)
    {
        FileFolderPath = folder;
        DatabasePath = Path.Combine(folder, DatabaseFileName);
    }
}

/// <summary>A fresh database joined by DatabaseInitializer, seeded through the repositories.</summary>
public static class TestDatabase
{
    public static IMvxIoCProvider Open()
    {
        var ioc = Mvx.IoCProvider;
        // The helper is registered before Init so the database is created in the new folder,
        // giving each call an empty database.
        ioc.RegisterSingleton<ILocalStorageHelper>(new TestStorageHelper(TestEnvironment.NewFolder()));
        DatabaseInitializer.Init();
        return ioc;
    }

    /// <summary>
    /// All given items are passed to AddRangeAsync of the generic repository for T in a single
    /// call.
    /// </summary>
    public static Task Add<T>(this IMvxIoCProvider ioc, params T[] items) where T : BaseEntity, new()
        => ioc.Resolve<IRepository<T>>().AddRangeAsync(items.ToList());

    public static Task<List<T>> All<T>(this IMvxIoCProvider ioc) where T : BaseEntity, new()
        => ioc.Resolve<IRepository<T>>().GetAllAsync();

    /// <summary>
    /// Every item gets project 1, category 2, floor 11 and plan 51; only id, label, room, sync
    /// status and QR code vary.
    /// </summary>
    public static PenetrationEntity Item(long id, string label, long h2, SyncStatus status, string qr = null) => new PenetrationEntity
    {
        Id = id, QrCode = qr, ProjectId = 1, CategoryId = 2, PenetrationLabel = label, HierarchyLevelOneId = 11,
        HierarchyLevelTwoId = h2, FloorPlanEntityId = 51, SyncStatus = status
    };

    /// <summary>Project 1 (floor 11, rooms 13 and 14, plan 51, items 21 and 22), 2, and 3 being deleted.</summary>
    public static async Task<IMvxIoCProvider> Seed(this IMvxIoCProvider ioc)
    {
        // The % in the name lets search tests check literal matching: an unescaped "50%" pattern
        // would also match "Tower 500".
        await ioc.Add(new ProjectEntity { Id = 1, ProjectName = "Tower 50%" });
        await ioc.Add(new ProjectDetailsEntity { Id = 1, ProjectId = 1, ProjectName = "Tower 50%", IsDownloaded = true },
                      new ProjectDetailsEntity { Id = 2, ProjectId = 2, ProjectName = "Tower 500" },
                      new ProjectDetailsEntity { Id = 3, ProjectId = 3, ProjectName = "Tower 50% old" });
        // This Delete command marks project 3 as being deleted, which project info reports and
        // search leaves out.
        await ioc.Add(new SyncCommandEntity { ProjectId = 3, Type = SyncType.Delete });
        await ioc.Add(new SubProjectEntity { Id = 31, ProjectId = 1, CategoryId = 2, CategoryName = "Fire", CategoryColor = "#f00", Status = true });
        await ioc.Add(new HierarchyValueEntity { Id = 11, ProjectId = 1, Name = "Floor A" },
                      new HierarchyValueEntity { Id = 13, ProjectId = 1, Name = "Room_1", ParentId = 11 },
                      new HierarchyValueEntity { Id = 14, ProjectId = 1, Name = "Room11", ParentId = 11 });
        await ioc.Add(new FloorPlanEntity { Id = 51, ProjectId = 1, FileName = "plan" });
        await ioc.Add(new FloorPlanAssignmentEntity { Id = 52, ProjectId = 1, FloorPlanId = 51, HierarchyValueId = 11 });
        await ioc.Add(new FloorPlanMetaDataEntity { Id = 53, FloorPlanId = 51, MaxZoom = 5 });
        await ioc.Add(new PenetrationStandardAttributesEntity { Id = 61, ProjectId = 1, CategoryId = 2, Name = "Installer" });
        await ioc.Add(new AttributeValueEntity { Id = 62, ProjectId = 1, PenetrationStandardAttributesEntityId = 61, Value = "Smith" });
        await ioc.Add(new ConditionalAttributeEntity { Id = 63, PenetrationStandardAttributeId = 61 });
        await ioc.Add(new ConditionalAttributeValueEntity { Id = 64, ConditionalAttributeId = 63 });
        // Item 21 carries the ! label, the QR code and Updated status, while item 22 starts
        // Synced.
        await ioc.Add(Item(21, "P!1", 13, SyncStatus.Updated, "QR-9"), Item(22, "P11", 14, SyncStatus.Synced));
        await ioc.Resolve<IPenetrationAttributeRepository>().AddAsync(new PenetrationAttributeEntity
        { Id = 41, ProjectId = 1, CategoryId = 2, PenetrationId = 21, PenetrationStandardAttributesEntityId = 61, Name = "Installer", SelectedValue = "Smith" });
        await ioc.Resolve<IPenetrationProductRepository>().AddAsync(new PenetrationProductEntity { Id = 71, PenetrationId = 21, Name = "Collar", SyncStatus = SyncStatus.Updated });
        await ioc.Resolve<IPenetrationImageRepository>().AddAsync(new PenetrationImageEntity { Id = 81, ProjectId = 1, PenetrationId = 21 });
        return ioc;
    }
}
