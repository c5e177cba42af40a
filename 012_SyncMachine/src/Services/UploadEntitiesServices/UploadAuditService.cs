/*
 * Uploads a project's audit records within a transaction and can undo their sent state. Hierarchy
 * audits and penetration audits with status Updated are loaded for the project. Each list is then
 * sent in batches through the audit provider, with every sent item set to Sent and saved through
 * its repository. Rollback returns all Sent audit records of the project to Updated. The class
 * implements the upload interface directly and carries its own batching helper instead of using
 * the shared base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DataAccess.Database.Repositories;
using Models;
using Models.Audit;
using Models.Transactions;
using MvvmCross.Logging;
using Networking.Interfaces.UploadEntitiesProviders;
using SyncMachine.Interfaces;
using Models.Constants;

namespace SyncMachine.Services.UploadEntitiesServices
{
    public class UploadAuditService : IUploadEntityService<AuditBaseEntity>
    {
        private readonly IUploadAuditProvider uploadAuditProvider;
        private readonly IRepository<AuditHierarchyEntity> auditHierarchyEntityRepository;
        private readonly IRepository<AuditPenetrationEntity> auditPenetrationEntityRepository;
        private readonly IMvxLog log;

        public UploadAuditService(IUploadAuditProvider uploadAuditProvider,
            IRepository<AuditHierarchyEntity> auditHierarchyEntityRepository,
            IRepository<AuditPenetrationEntity> auditPenetrationEntityRepository,
            IMvxLog log)
        {
            this.uploadAuditProvider = uploadAuditProvider;
            this.auditHierarchyEntityRepository = auditHierarchyEntityRepository;
            this.auditPenetrationEntityRepository = auditPenetrationEntityRepository;
            this.log = log;
        }

        public async Task UploadEntities(TransactionEntity transaction)
        {
            // Both queries run before any upload starts; hierarchies are then sent before
            // penetrations, and a failure in the hierarchy upload skips the penetrations.
            var auditHierarchies = await auditHierarchyEntityRepository.GetAllAsync(a =>
                a.ProjectId == transaction.ProjectId && a.SyncStatus == SyncStatus.Updated).ConfigureAwait(false);

            var auditPenetrations = await auditPenetrationEntityRepository.GetAllAsync(a =>
                a.ProjectId == transaction.ProjectId && a.SyncStatus == SyncStatus.Updated).ConfigureAwait(false);

            await UploadAuditHierarchies(auditHierarchies, transaction).ConfigureAwait(false);
            await UploadAuditPenetrations(auditPenetrations, transaction).ConfigureAwait(false);
        }

        private async Task UploadAuditHierarchies(List<AuditHierarchyEntity> auditHierarchiesList, TransactionEntity transaction)
        {
            // The repository's UpdateRangeAsync is passed as the save step, so each batch's Sent
            // flags are persisted right after that batch is sent.
            await ChunkedUploadData(auditHierarchiesList, transaction.Id.Value,
                uploadAuditProvider.CreateHierarchiesAudit,
                auditHierarchyEntityRepository.UpdateRangeAsync).ConfigureAwait(false);
        }

        private async Task UploadAuditPenetrations(List<AuditPenetrationEntity> auditPenetrationsList, TransactionEntity transaction)
        {
            // Same pattern as for hierarchies, using the penetration provider call and the
            // penetration repository.
            await ChunkedUploadData(auditPenetrationsList, transaction.Id.Value,
                uploadAuditProvider.CreatePenetrationsAudit,
                auditPenetrationEntityRepository.UpdateRangeAsync).ConfigureAwait(false);
        }

        /// <summary>
        /// Batches hold UploadBatchSize items; with a size of n, a list of 2n + 1 goes out as n, n
        /// and 1. The status is changed in memory only after uploadFunc returns and is then saved
        /// by saveFunc. A failing upload therefore leaves its batch Updated and earlier batches
        /// Sent, and an empty list does nothing.
        /// </summary>
        private async Task ChunkedUploadData<T>(List<T> entitiesToUpload, long transactionId, 
            Func<IEnumerable<T>, long, Task> uploadFunc, 
            Func<List<T>, Task> saveFunc) where T: AuditBaseEntity
        {
            int batchNumber = 0;
            while (batchNumber * KeyConstants.UploadBatchSize < entitiesToUpload.Count)
            {
                var batch = entitiesToUpload.Skip(batchNumber * KeyConstants.UploadBatchSize).Take(KeyConstants.UploadBatchSize).ToList();

                await uploadFunc(batch, transactionId).ConfigureAwait(false);
                log.Info($"{nameof(UploadAuditService)} Sent entities {batch.Count}");
                foreach (var auditEntity in batch)
                {
                    auditEntity.SyncStatus = SyncStatus.Sent;
                }

                await saveFunc(batch).ConfigureAwait(false);
                log.Info($"{nameof(UploadAuditService)} Saved enities {batch.Count}");
                batchNumber++;
            }
        }

        /// <summary>
        /// Hierarchies are reset before penetrations. Only ProjectId and Sent status are matched,
        /// so this reverts every Sent audit record of the project, not only those tied to the given
        /// transaction.
        /// </summary>
        public async Task RollbackSentStatus(TransactionEntity transaction)
        {
            log.Info($"{nameof(UploadAuditService)} Rollback sent state AuditHierarchyEntity");
            await RollbackSentStatusForAuditHierarchies(transaction).ConfigureAwait(false);
            log.Info($"{nameof(UploadAuditService)} Rollback sent state AuditPenetrationEntity");
            await RollbackSentStatusForAuditPenetrations(transaction).ConfigureAwait(false);
        }

        private async Task RollbackSentStatusForAuditHierarchies(TransactionEntity transaction)
        {
            // Items go back to Updated so the next UploadEntities selects them again; an empty
            // result still calls UpdateRangeAsync with an empty list.
            var list = await auditHierarchyEntityRepository.GetAllAsync(a => a.ProjectId == transaction.ProjectId && a.SyncStatus == SyncStatus.Sent).ConfigureAwait(false);
            foreach(var item in list)
            {
                item.SyncStatus = SyncStatus.Updated;
            }
            await auditHierarchyEntityRepository.UpdateRangeAsync(list).ConfigureAwait(false);
        }

        private async Task RollbackSentStatusForAuditPenetrations(TransactionEntity transaction)
        {
            // Same reset as for hierarchies, applied to penetration audits of the project.
            var list = await auditPenetrationEntityRepository.GetAllAsync(a => a.ProjectId == transaction.ProjectId && a.SyncStatus == SyncStatus.Sent).ConfigureAwait(false);
            foreach (var item in list)
            {
                item.SyncStatus = SyncStatus.Updated;
            }
            await auditPenetrationEntityRepository.UpdateRangeAsync(list).ConfigureAwait(false);
        }
    }
}
