/*
 * Uploads the hierarchy values created on the device for a transaction's project. UploadEntities
 * asks the shared repository for the project's changed hierarchy values and passes on only the
 * Created set, so updated or deleted values are not sent by this service. Each value is sent on
 * its own as a copy with no Id, and then its local row is marked sent. The first value completes
 * before the rest run concurrently. RollbackSentStatus asks the repository to set this entity type
 * back to the update status for the project.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CrossCutting.Interfaces;
using Dasync.Collections;
using DataAccess.Database.Repositories;
using Models;
using Models.Transactions;
using MvvmCross.Logging;
using Networking;
using Networking.Interfaces.UploadEntitiesProviders;

namespace SyncMachine.Services.UploadEntitiesServices
{
    public class UploadHierarchyValueService : CommonUploadService<HierarchyValueEntity>
    {
        private readonly IUploadHierarchyValueProvider uploadHierarchyValueProvider;

        public UploadHierarchyValueService(IUploadHierarchyValueProvider uploadHierarchyValueProvider,
                                              ISyncMachineRepository syncMachineRepository,
                                              IMvxLog log) : base(syncMachineRepository, log)
        {
            this.uploadHierarchyValueProvider = uploadHierarchyValueProvider;
        }

        public override async Task UploadEntities(TransactionEntity transaction)
        {
            var bean = await SyncMachineRepository.GetChangedEntityFor<HierarchyValueEntity>(transaction.ProjectId).ConfigureAwait(false);
            await UploadCreatedHierarchyValues(bean.Created, transaction).ConfigureAwait(false);
        }

        public override Task RollbackSentStatus(TransactionEntity transaction)
        {
            Log.Info($"UploadHierarchyValueService Rollback sent state HierarchyValue");
            return SyncMachineRepository.SetSyncStatusToUpdateFor<HierarchyValueEntity>(transaction.ProjectId);
        }

        private async Task UploadCreatedHierarchyValues(IEnumerable<HierarchyValueEntity> createdHierarchyValuesList, TransactionEntity transaction)
        {
            if (createdHierarchyValuesList != null && createdHierarchyValuesList.Any())
            {
                // transaction.Id.Value throws InvalidOperationException when the transaction has
                // no Id. The first value is awaited on its own, so it is both sent and marked
                // before any of the remaining values start.
                await UploadAndSetStatus(transaction.Id.Value, createdHierarchyValuesList.First()).ConfigureAwait(false);
                var remaining = createdHierarchyValuesList.Skip(1);
                if (remaining.Any())
                { 
                    //Concurrent upload
                    await remaining.ParallelForEachAsync(
                        async hierarchyValue =>
                        {
                            // At most NetworkConstants.ConcurrentmaxDegreeOfParallelism of these
                            // run at once. Each one makes its own one-item provider request and
                            // then its own status write.
                            await UploadAndSetStatus(transaction.Id.Value, hierarchyValue).ConfigureAwait(false);
                        }, NetworkConstants.ConcurrentmaxDegreeOfParallelism).ConfigureAwait(false);
                }
                // The count covers the whole created list, including the first value.
                Log.Info($"{nameof(UploadHierarchyValueService)} Sent for creating HierarchyValue {createdHierarchyValuesList.Count()}");
            }
        }

        /// <summary>
        /// Sends one created hierarchy value as its upload copy, then marks the local row sent.
        /// </summary>
        private async Task UploadAndSetStatus(long transactionId, HierarchyValueEntity hierarchyValue)
        {
            // The provider gets a one-element array, so each value costs one request. The mapped
            // copy is sent, and the local entity passed in is what gets marked sent.
            await uploadHierarchyValueProvider.CreateHierarchyValues(new[] { MapHierarchyValueModel(hierarchyValue) }, transactionId).ConfigureAwait(false);
            // This runs only if the provider call returned without throwing, so a failed send
            // leaves this row unmarked.
            await SyncMachineRepository.SetSyncStatusToSentFor(hierarchyValue).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds the upload copy with Id cleared, and turns a ParentId of 0 or below into null.
        /// For example, ParentId -3 or 0 goes as null and 12 stays 12. A null ParentId stays null
        /// because null &lt;= 0 is false. ParentLocalUniqueId is copied as it is.
        /// </summary>
        private HierarchyValueEntity MapHierarchyValueModel(HierarchyValueEntity model)
        {
            return new HierarchyValueEntity
            {
                Id = null,
                Version = model.Version,
                UpdatedDate = model.UpdatedDate,
                CreatedDate = model.CreatedDate,
                ProjectId = model.ProjectId,
                LocalUniqueId = model.LocalUniqueId,
                Name = model.Name,
                UserId = model.UserId,
                HierarchyId = model.HierarchyId,
                ParentId = (model.ParentId <= 0) ? null : model.ParentId,
                ParentLocalUniqueId = model.ParentLocalUniqueId,
                Level = model.Level,
                ApplyOrder = model.ApplyOrder,
                IsDeleted = model.IsDeleted
            };
        }
    } 
}
