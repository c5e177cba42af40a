/*
 * Uploads the penetration attributes created or updated on the device for a transaction's project.
 * UploadEntities reads the project's changed attributes from the shared repository and handles the
 * Created set completely before the Updated set. Both sets go through the same per-item method,
 * which picks create or update from the attribute's Id rather than from the set it came from, then
 * marks the local row sent. Within each set the first item completes alone and the rest run
 * concurrently, up to the network constant's limit. RollbackSentStatus asks the repository to set
 * this entity type back to the update status for the project.
 */
using System;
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
    public class UploadPenetrationAttributeService : CommonUploadService<PenetrationAttributeEntity>
    {
        private readonly IUploadPenetrationAttributeProvider uploadPenetrationAttributeProvider;

        public UploadPenetrationAttributeService(IUploadPenetrationAttributeProvider uploadPenetrationAttributeProvider,
                                              ISyncMachineRepository syncMachineRepository,
                                              IMvxLog log) : base(syncMachineRepository, log)
        {
            this.uploadPenetrationAttributeProvider = uploadPenetrationAttributeProvider;            
        }

        public override async Task UploadEntities(TransactionEntity transaction)
        {
            var bean = await SyncMachineRepository.GetChangedEntityFor<PenetrationAttributeEntity>(transaction.ProjectId).ConfigureAwait(false);            
            // All created attributes are sent and marked before any updated one starts. If the
            // created upload throws, the updated set is not attempted in this call.
            await UploadCreatedPenetrationAttributes(bean.Created, transaction).ConfigureAwait(false);
            // Attributes marked sent by the created step stay marked even if this step fails,
            // until RollbackSentStatus is called.
            await UploadUpdatedPenetrationAttributes(bean.Updated, transaction).ConfigureAwait(false);
        }

        public override Task RollbackSentStatus(TransactionEntity transaction)
        {
            Log.Info($"UploadPenetrationAttributeService Rollback sent state PenetrationAttributes");
            return SyncMachineRepository.SetSyncStatusToUpdateFor<PenetrationAttributeEntity>(transaction.ProjectId);
        }

        private async Task UploadCreatedPenetrationAttributes(IEnumerable<PenetrationAttributeEntity> createdPenetrationAttributeList,
                                                              TransactionEntity transaction)
        {
            if (createdPenetrationAttributeList != null && createdPenetrationAttributeList.Any())
            {
                // transaction.Id.Value throws InvalidOperationException when the transaction has
                // no Id. The first attribute finishes its send and its status write before any
                // other attribute starts.
                await UploadAndSetStatus(transaction.Id.Value, createdPenetrationAttributeList.First()).ConfigureAwait(false);
                var remaining = createdPenetrationAttributeList.Skip(1);
                if (remaining.Any())
                {
                    //Concurrent upload
                    await remaining.ParallelForEachAsync(
                        async penetrationAttribute =>
                        {
                            // Up to NetworkConstants.ConcurrentmaxDegreeOfParallelism attributes
                            // are in flight at once, each with its own one-item request and status
                            // write.
                            await UploadAndSetStatus(transaction.Id.Value, penetrationAttribute).ConfigureAwait(false);
                        }, NetworkConstants.ConcurrentmaxDegreeOfParallelism).ConfigureAwait(false);
                    Log.Info($"{nameof(UploadPenetrationAttributeService)} Sent for creating PenetrationAttribute {createdPenetrationAttributeList.Count()}");
                }                
            }
        }

        private async Task UploadUpdatedPenetrationAttributes(IEnumerable<PenetrationAttributeEntity> updatedPenetrationAttributeList, TransactionEntity transaction)
        {
            if (updatedPenetrationAttributeList != null && updatedPenetrationAttributeList.Any())
            {
                // This follows the same pattern as the created set. An item here with an Id of 0
                // or below would still be sent as a create, because UploadAndSetStatus looks only
                // at the Id.
                await UploadAndSetStatus(transaction.Id.Value, updatedPenetrationAttributeList.First()).ConfigureAwait(false);
                var remaining = updatedPenetrationAttributeList.Skip(1); 
                if (remaining.Any())
                {
                    //Concurrent upload
                    await remaining.ParallelForEachAsync(
                        async penetrationAttribute =>
                        {
                            await UploadAndSetStatus(transaction.Id.Value, penetrationAttribute).ConfigureAwait(false);
                        }, NetworkConstants.ConcurrentmaxDegreeOfParallelism).ConfigureAwait(false);
                    Log.Info($"{nameof(UploadPenetrationAttributeService)} Sent for update PenetrationAttribute {updatedPenetrationAttributeList.Count()}");
                }
            }
        }

        /// <summary>
        /// Sends one attribute, then marks the local row sent: one created on the device (Id of 0
        /// or below, as the repository sorts them) goes as its upload copy, an updated one as it
        /// is, with its server id.
        /// </summary>
        private async Task UploadAndSetStatus(long transactionId, PenetrationAttributeEntity penetrationAttribute)
        {
            // A null Id compares false here, so that attribute takes the update branch and is sent
            // unmapped.
            if (penetrationAttribute.Id <= 0)
            {
                await uploadPenetrationAttributeProvider.CreatePenetrationAttributes(new[] { MapPenetrationAttributeModel(penetrationAttribute) }, transactionId).ConfigureAwait(false);
            }
            else
            {
                // The attribute goes unmapped, so the server receives its own Id and every other
                // field as stored locally.
                await uploadPenetrationAttributeProvider.UpdatePenetrationAttributes(new[] { penetrationAttribute }, transactionId).ConfigureAwait(false);
            }

            // This runs only after a provider call that returned without throwing, so a failed
            // send leaves the row unmarked.
            await SyncMachineRepository.SetSyncStatusToSentFor(penetrationAttribute).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds the create copy with Id cleared. PenetrationId becomes null only when it is
        /// negative: -5 goes as null, while 0 and 31 are kept. PenetrationLocalUniqueId is copied
        /// unchanged alongside it.
        /// </summary>
        private PenetrationAttributeEntity MapPenetrationAttributeModel(PenetrationAttributeEntity model)
        {
            return new PenetrationAttributeEntity
            {
                Id = null,
                PenetrationNumber = model.PenetrationNumber,
                Name = model.Name,
                Type = model.Type,
                PenetrationId = (model.PenetrationId < 0) ? null : model.PenetrationId,
                IsEditable = model.IsEditable,
                SelectedValue = model.SelectedValue,
                CategoryId = model.CategoryId,
                PenetrationStandardAttributesEntityId = model.PenetrationStandardAttributesEntityId,
                IsBackOfficeOnly = model.IsBackOfficeOnly,
                LocalUniqueId = model.LocalUniqueId,
                PenetrationLocalUniqueId = model.PenetrationLocalUniqueId,
                UserId = model.UserId,
                Priority = model.Priority,
                ApplyOrder = model.ApplyOrder,
                IsDeleted = model.IsDeleted,
                ProjectId = model.ProjectId,
                Version = model.Version,
                UpdatedDate = model.UpdatedDate,
                CreatedDate = model.CreatedDate
            };
        }
    }
}
