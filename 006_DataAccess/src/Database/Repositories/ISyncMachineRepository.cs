/*
 * Declares the persistence side of synchronization. It upserts beans of versioned entities and
 * updates or deletes them in bulk. For project-referenced entities it marks sync status as sent or
 * as update, removes uploaded created entries, and gathers changed entities into a bean.
 * Penetration products get their own methods for the last three project-scoped operations.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Models;

namespace DataAccess.Database.Repositories
{
    public interface ISyncMachineRepository
    {
        Task UpsertBean<T>(Bean<T> bean) where T : VersionedEntity, new();
        Task UpdateRange<T>(IEnumerable<T> entities) where T : VersionedEntity, new();
        Task DeleteRangeAsync<T>(IEnumerable<T> entities) where T : VersionedEntity, new();
        Task SetSyncStatusToSentFor<T>(IEnumerable<T> bean) where T : SynchronizationEntity, new();
        Task SetSyncStatusToSentFor<T>(T entity) where T : SynchronizationEntity, new();
        Task SetSyncStatusToUpdateFor<T>(long projectId) where T : SynchronizationProjectReferencedEntity, new();
        Task DeleteUploadedCreatedEntitiesFor<T>(long projectId) where T : SynchronizationProjectReferencedEntity, new();
        Task<Bean<T>> GetChangedEntityFor<T>(long projectId) where T : SynchronizationProjectReferencedEntity, new();
        Task DeleteUploadedCreatedPenetrationProductsEntityFor(long projectId);
        Task<Bean<PenetrationProductEntity>> GetChangedPenetrationProductsEntity(long projectId);
        Task SetSyncStatusToUpdateForPenetrationProducts(long projectId);
    }
}
