/*
 * Uploads a project's changed penetrations within a sync transaction. UploadEntities asks the sync
 * repository for the bean of changed penetrations. It passes the created list and then the updated
 * list to the partial class's upload steps; the deleted list is not sent from here.
 * RollbackSentStatus marks the project's penetrations with the update status again.
 * MapPenetrationModel builds the outgoing copy of an entity.
 */
using System.Threading.Tasks;
using Models;
using MvvmCross.Logging;
using Networking.Interfaces.UploadEntitiesProviders;
using DataAccess.Database.Repositories;
using Models.Transactions;
using Models.Enums;
using System;

namespace SyncMachine.Services.UploadEntitiesServices
{
    public partial class UploadPenetrationService : CommonUploadService<PenetrationEntity>
    {
        private readonly IUploadPenetrationProvider uploadPenetrationProvider;

        public UploadPenetrationService(IUploadPenetrationProvider penetrationProvider, ISyncMachineRepository syncMachineRepository, IMvxLog log)
            : base(syncMachineRepository, log)
        {
            this.uploadPenetrationProvider = penetrationProvider;
        }

        public override async Task UploadEntities(TransactionEntity transaction)
        {
            // The bean is assumed non-null here; its Created and Updated lists are passed on
            // without checks.
            var bean = await this.SyncMachineRepository
                                    .GetChangedEntityFor<PenetrationEntity>(transaction.ProjectId)
                                    .ConfigureAwait(false);

            // Created penetrations are sent first, then updated ones. Each step is awaited before
            // the next begins.
            await this.UploadCreatedPenetrations(bean.Created, transaction).ConfigureAwait(false);
            await this.UploadUpdatedPenetrations(bean.Updated, transaction).ConfigureAwait(false);
        }

        /// <summary>
        /// The status change covers every penetration of the transaction's project, not just those
        /// in one upload.
        /// </summary>
        public override Task RollbackSentStatus(TransactionEntity transaction)
        {
            this.Log.Info("UploadPenetrationService Rollback sent state Penetrations");
            return this.SyncMachineRepository.SetSyncStatusToUpdateFor<PenetrationEntity>(transaction.ProjectId);
        }

        /// <summary>
        /// Id is always cleared. Hierarchy level ids below zero become null, while the three
        /// HierarchyLevel LocalUniqueId fields are copied unchanged and remain the only reference
        /// to those levels. Example: HierarchyLevelOneId -3 is sent as null, and 12 is sent as 12.
        /// An empty QrCode is sent as null rather than as an empty string.
        /// </summary>
        private PenetrationEntity MapPenetrationModel(PenetrationEntity model)
        {
            return new PenetrationEntity
            {
                Id = null,
                PenetrationNumber = model.PenetrationNumber,
                Coordinates = model.Coordinates,
                FloorPlanEntityId = model.FloorPlanEntityId,
                ApprovalId = model.ApprovalId,
                ProductId = model.ProductId,
                ProductName = model.ProductName,
                HierarchyLevelOneId = model.HierarchyLevelOneId < 0 ? null : model.HierarchyLevelOneId,
                HierarchyLevelTwoId = model.HierarchyLevelTwoId < 0 ? null : model.HierarchyLevelTwoId,
                HierarchyLevelThreeId = model.HierarchyLevelThreeId < 0 ? null : model.HierarchyLevelThreeId,
                HierarchyLevel1LocalUniqueId = model.HierarchyLevel1LocalUniqueId,
                HierarchyLevel2LocalUniqueId = model.HierarchyLevel2LocalUniqueId,
                HierarchyLevel3LocalUniqueId = model.HierarchyLevel3LocalUniqueId,
                QrCode = string.IsNullOrEmpty(model.QrCode) ? null : model.QrCode, 
                LocalUniqueId = model.LocalUniqueId,
                CategoryId = model.CategoryId,
                PenetrationLabel = model.PenetrationLabel,
                UserId = model.UserId,
                ApplyOrder = model.ApplyOrder,
                IsDeleted = model.IsDeleted,
                ProjectId = model.ProjectId,
                Version = model.Version,
                UpdatedDate = model.UpdatedDate,
                CreatedDate = model.CreatedDate,
            };
        }
    }
}
