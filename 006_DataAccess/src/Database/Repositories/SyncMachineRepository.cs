/*
 * Keeps local SQLite tables in step with a sync process. It reads a project's rows whose
 * SyncStatus is Updated and splits them into a Bean of created, updated and deleted lists. It
 * marks rows Sent, puts Sent rows back to Updated, and writes or deletes rows given by the caller.
 * All work goes through the async connection of the injected IContextProvider. Penetration
 * products have their own methods, which reach the project through a join on the parent
 * PenetrationEntity row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DataAccess.Interfaces;
using Models;
using SQLite;
using SQLiteNetExtensionsAsync.Extensions;
using System.Linq.Expressions;

namespace DataAccess.Database.Repositories
{
    internal class SyncMachineRepository : ISyncMachineRepository
    {
        readonly IContextProvider contextProvider;

        public SyncMachineRepository(IContextProvider contextProvider)
        {
            this.contextProvider = contextProvider;
        }

        public async Task UpsertBean<T>(Bean<T> bean) where T : VersionedEntity, new()
        {
            if(bean == null)
            {
                return;
            }
            // Updated rows come first and Created rows are appended after them, while Deleted is
            // not written here. The sequence stays lazy and is enumerated only inside the
            // transaction, where each row is inserted or replaced by its primary key.
            var items = Enumerable.Empty<T>();
            if(bean.Updated != null)
            {
                items = bean.Updated;
            }
            if(bean.Created != null)
            {
                items = items.Concat(bean.Created);
            }
            // Every write runs in one transaction, so an exception on any row rolls back the rows
            // written before it.
            await contextProvider.AsyncContext
                .RunInTransactionAsync((transactionConnection) =>
                {
                    foreach (var item in items)
                    {
                        transactionConnection.InsertOrReplace(item);
                    }
                })
                .ConfigureAwait(false);
        }

        public async Task UpdateRange<T>(IEnumerable<T> entities) where T : VersionedEntity, new()
        {
            // All entities are written in one transaction, and sqlite-net's UpdateAll matches rows
            // by primary key, so entities absent from the table are not added.
            await contextProvider.AsyncContext.UpdateAllAsync(entities, runInTransaction: true).ConfigureAwait(false);
        }

        public async Task DeleteRangeAsync<T>(IEnumerable<T> entities) where T : VersionedEntity, new()
        {
            // Loads every row of the table just to collect its Ids, so the cost grows with the
            // table size, not with the input size.
            var existingIdsSet = await GetExistingItemsIds<T>().ConfigureAwait(false);
            // Only entities already stored are deleted. For example, stored Ids {1, 2} and input
            // Ids {2, 3} delete only the row with Id 2. Each Id must have a value, or Value throws
            // InvalidOperationException.
            var entitiesToDelete = entities.Where(e => existingIdsSet.Contains(e.Id.Value));
            await contextProvider.AsyncContext.DeleteAllAsync(entitiesToDelete).ConfigureAwait(false);
        }

        public async Task DeleteUploadedCreatedEntitiesFor<T>(long projectId) where T : SynchronizationProjectReferencedEntity, new()
        {
            // Removes the project's rows that have a negative local Id and are already marked
            // Sent.
            await contextProvider
                .AsyncContext
                .Table<T>()
                .DeleteAsync(e => e.ProjectId == projectId && e.Id < 0 && e.SyncStatus == SyncStatus.Sent)
                .ConfigureAwait(false);
        }

        public async Task<Bean<T>> GetChangedEntityFor<T>(long projectId) where T : SynchronizationProjectReferencedEntity, new()
        {
            var connection = contextProvider.AsyncContext;
            var result = new Bean<T>();

            // This one table query is the start of three separate Where queries, and each of them
            // is its own database round trip.
            var query = connection.Table<T>();

            // Id <= 0 counts as created, and Id > 0 as updated. Only Updated rows are collected.
            // Deleted rows go only into Deleted, whatever their Id.
            result.Created = await query.Where(entity => entity.Id <= 0
                                                      && entity.ProjectId == projectId
                                                      && entity.SyncStatus == SyncStatus.Updated
                                                      && !entity.IsDeleted)
                                        .ToListAsync()
                                        .ConfigureAwait(false);

            result.Updated = await query.Where(entity => entity.Id > 0 
                                                      && entity.ProjectId == projectId 
                                                      && entity.SyncStatus == SyncStatus.Updated 
                                                      && !entity.IsDeleted)
                                        .ToListAsync()
                                        .ConfigureAwait(false);
            result.Deleted = await query.Where(entity => entity.IsDeleted
                                                      && entity.ProjectId == projectId
                                                      && entity.SyncStatus == SyncStatus.Updated)
                                        .ToListAsync()
                                        .ConfigureAwait(false);
            return result;
        }

        public Task SetSyncStatusToSentFor<T>(IEnumerable<T> entitiesList) where T : SynchronizationEntity, new()
        {
            return SetSyncStatus(entitiesList, SyncStatus.Sent);
        }

        /// <summary>
        /// Changes the passed object itself before saving it, so the caller sees SyncStatus Sent
        /// even if the update then fails.
        /// </summary>
        public async Task SetSyncStatusToSentFor<T>(T entity) where T : SynchronizationEntity, new()
        {
            entity.SyncStatus = SyncStatus.Sent;
            await contextProvider.AsyncContext.UpdateAsync(entity).ConfigureAwait(false);
        }

        /// <summary>
        /// Rows marked Sent for the project are put back to Updated, so the next
        /// GetChangedEntityFor picks them up again for resending.
        /// </summary>
        public async Task SetSyncStatusToUpdateFor<T>(long projectId) where T : SynchronizationProjectReferencedEntity, new()
        {
            var query = contextProvider.AsyncContext.Table<T>();
            // Every Sent row of the project is loaded and then rewritten in one transaction
            // through SetSyncStatus. When none are found, nothing is written.
            var result = await query.Where(x => x.SyncStatus == SyncStatus.Sent && x.ProjectId == projectId).ToListAsync().ConfigureAwait(false);
            await SetSyncStatus(result, SyncStatus.Updated).ConfigureAwait(false);
        }

        /// <summary>
        /// Lazily keeps the source items whose Id is in the set, and nothing runs until the result
        /// is enumerated.
        /// </summary>
        IEnumerable<T> GetItemsToUpdate<T>(HashSet<long> hashSet, IEnumerable<T> source) where T : VersionedEntity
        {
            return source.Where(e => hashSet.Contains(e.Id.Value));
        }

        async Task SetSyncStatus<T>(IEnumerable<T> list, SyncStatus status) where T : SynchronizationEntity
        {
            // A null or empty list returns without touching the database.
            if(list != null && list.Any())
            {
                // ToList runs the Select once, setting the status on each object the caller
                // passed. It gives UpdateAllAsync a fixed list rather than a query that would
                // apply the change again on each enumeration.
                list = list.Select(h => { h.SyncStatus = status; return h; }).ToList();
                await contextProvider.AsyncContext.UpdateAllAsync(list, runInTransaction: true).ConfigureAwait(false);
            }
        }

        async Task<HashSet<long>> GetExistingItemsIds<T>() where T : VersionedEntity, new()
        {
            var existetingItems = await contextProvider.AsyncContext.Table<T>().ToListAsync().ConfigureAwait(false);
            return new HashSet<long>(existetingItems.Select(e => e.Id.Value));
        }

        public async Task DeleteUploadedCreatedPenetrationProductsEntityFor(long projectId)
        {
            var connection = contextProvider.AsyncContext;
            // The project filter comes from the parent PenetrationEntity row, joined on
            // PenetrationId, and the ? is bound to projectId. The selected columns are mapped by
            // name onto PenetrationProductEntity. The rows kept have a negative Id and the stored
            // SyncStatus value 2, and all of them are deleted.
            var results = await connection.QueryAsync<PenetrationProductEntity>(
                "SELECT \"Product\".\"Name\", \"Product\".\"Id\", \"Product\".\"PenetrationId\", \"Product\".\"PenetrationLocalUniqueId\", \"Product\".\"ApplyOrder\", \"Product\".\"IsDeleted\", \"Product\".\"SyncStatus\", \"Product\".\"UpdatedDate\", \"Product\".\"CreatedDate\", \"Product\".\"Version\", \"Product\".\"Quantity\" FROM PenetrationProductEntity AS \"Product\" INNER JOIN \"PenetrationEntity\" AS \"Penetration\" ON \"Product\".\"PenetrationId\" = \"Penetration\".\"Id\" WHERE (\"Penetration\".\"ProjectId\" = ?) AND (\"Product\".\"SyncStatus\" = 2) AND (\"Product\".\"Id\" < 0)", projectId).ConfigureAwait(false);
            await connection.DeleteAllAsync(results).ConfigureAwait(false);
        }

        public async Task<Bean<PenetrationProductEntity>> GetChangedPenetrationProductsEntity(long projectId)
        {
            var connection = contextProvider.AsyncContext;
            var results = await connection.QueryAsync<PenetrationProductEntity>(
                "SELECT \"Product\".\"Name\", \"Product\".\"Id\", \"Product\".\"PenetrationId\", \"Product\".\"PenetrationLocalUniqueId\", \"Product\".\"ApplyOrder\", \"Product\".\"IsDeleted\", \"Product\".\"SyncStatus\", \"Product\".\"UpdatedDate\", \"Product\".\"CreatedDate\", \"Product\".\"Version\", \"Product\".\"Quantity\" FROM PenetrationProductEntity AS \"Product\" INNER JOIN \"PenetrationEntity\" AS \"Penetration\" ON \"Product\".\"PenetrationId\" = \"Penetration\".\"Id\" WHERE (\"Penetration\".\"ProjectId\" = ?) AND (\"Product\".\"SyncStatus\" != 0)", projectId).ConfigureAwait(false);

            // Rows with stored status 0 are dropped in SQL, and the rest are split here much as in
            // GetChangedEntityFor, except that Created needs Id < 0. For example, Id -3, Updated
            // and not deleted goes to Created, while Id 7, deleted and Updated goes only to
            // Deleted.
            var createdBean = results.Where(p => p.Id < 0 && p.SyncStatus == SyncStatus.Updated && p.IsDeleted == false).ToList();
            var updatedBean = results.Where(p => p.Id > 0 && p.SyncStatus == SyncStatus.Updated && p.IsDeleted == false).ToList();

            var deletedBean = results.Where(p => p.IsDeleted == true && p.SyncStatus == SyncStatus.Updated).ToList();

            return new Bean<PenetrationProductEntity>() { Created = createdBean, Updated = updatedBean, Deleted = deletedBean };
        }

        public async Task SetSyncStatusToUpdateForPenetrationProducts(long projectId)
        {
            var connection = contextProvider.AsyncContext;
            var results = await connection.QueryAsync<PenetrationProductEntity>(
                "SELECT \"Product\".\"Name\", \"Product\".\"Id\", \"Product\".\"PenetrationId\", \"Product\".\"PenetrationLocalUniqueId\", \"Product\".\"ApplyOrder\", \"Product\".\"IsDeleted\", \"Product\".\"SyncStatus\", \"Product\".\"UpdatedDate\", \"Product\".\"CreatedDate\", \"Product\".\"Version\", \"Product\".\"Quantity\" FROM PenetrationProductEntity AS \"Product\" INNER JOIN \"PenetrationEntity\" AS \"Penetration\" ON \"Product\".\"PenetrationId\" = \"Penetration\".\"Id\" WHERE (\"Penetration\".\"ProjectId\" = ?) AND (\"Product\".\"SyncStatus\" = 2)", projectId).ConfigureAwait(false);
            // The project's rows with stored status 2 are set back to Updated in one transaction.
            await SetSyncStatus(results, SyncStatus.Updated).ConfigureAwait(false);
        }
    }
}
