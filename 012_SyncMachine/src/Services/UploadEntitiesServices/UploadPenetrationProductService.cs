/*
 * Uploads the penetration products created or deleted on the device for a transaction's project.
 * UploadEntities reads the project's changed products through a product-specific repository call
 * and sends the Created set completely before the Deleted set. Before any deletions go out,
 * products with a negative Id that are marked deleted are removed from the local store through the
 * product repository and left out of the upload. Each remaining product goes through a per-item
 * method that deletes or creates depending on IsDeleted, and is then marked sent. In each set the
 * first item completes alone and the rest run concurrently.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dasync.Collections;
using DataAccess.Database.Repositories;
using Models;
using Models.Transactions;
using MvvmCross.Logging;
using Networking;
using Networking.Interfaces.UploadEntitiesProviders;

namespace SyncMachine.Services.UploadEntitiesServices
{
    public class UploadPenetrationProductService : CommonUploadService<PenetrationProductEntity>
    {
        private readonly IUploadPenetrationProductProvider uploadPenetrationProductProvider;
        /// <summary>
        /// This product repository is used only to hard-remove the deleted products that are
        /// filtered out before upload.
        /// </summary>
        private readonly IPenetrationProductRepository additionalProductRepository;

        public UploadPenetrationProductService(IUploadPenetrationProductProvider uploadPenetrationProductProvider,
                                              ISyncMachineRepository syncMachineRepository,
                                              IPenetrationProductRepository additionalProductRepository,
                                              IMvxLog log) : base(syncMachineRepository, log)
        {
            this.uploadPenetrationProductProvider = uploadPenetrationProductProvider;
            this.additionalProductRepository = additionalProductRepository;
        }

        public override async Task UploadEntities(TransactionEntity transaction)
        {
            var bean = await SyncMachineRepository.GetChangedPenetrationProductsEntity(transaction.ProjectId).ConfigureAwait(false);            
            await UploadCreatedPenetrationProducts(bean.Created, transaction).ConfigureAwait(false);
            // This runs only after every created product has been sent. If that step throws, no
            // deletion is attempted in this call.
            await UploadDeletedPenetrationProducts(bean.Deleted, transaction).ConfigureAwait(false);
        }

        public override Task RollbackSentStatus(TransactionEntity transaction)
        {
            Log.Info($"UploadPenetrationProductService Rollback sent state PenetrationProduct");
            // Uses a product-specific reset, matching the product-specific read in UploadEntities,
            // instead of the generic per-type call.
            return SyncMachineRepository.SetSyncStatusToUpdateForPenetrationProducts(transaction.ProjectId);
        }

        private async Task UploadCreatedPenetrationProducts(IEnumerable<PenetrationProductEntity> createdPenetrationProductList, TransactionEntity transaction)
        {
            if (createdPenetrationProductList != null && createdPenetrationProductList.Any())
            {
                // transaction.Id.Value throws InvalidOperationException when the transaction has
                // no Id. The first product is sent and marked before any other product starts.
                await UploadAndSetStatus(transaction.Id.Value, createdPenetrationProductList.First()).ConfigureAwait(false);
                var remaining = createdPenetrationProductList.Skip(1);
                if(remaining.Any())
                {
                    //Concurrent upload
                    await remaining.ParallelForEachAsync(
                        async product =>
                        {
                            // At most NetworkConstants.ConcurrentmaxDegreeOfParallelism products
                            // are sent at once, each as its own one-item request followed by its
                            // own status write.
                            await UploadAndSetStatus(transaction.Id.Value, product).ConfigureAwait(false);
                        }, NetworkConstants.ConcurrentmaxDegreeOfParallelism).ConfigureAwait(false);
                }
                Log.Info($"{nameof(UploadPenetrationProductService)} Sent for creating PenetrationProduct {createdPenetrationProductList.Count()}");
            }
        }

        private async Task UploadDeletedPenetrationProducts(IEnumerable<PenetrationProductEntity> deletedPenetrationProductList, TransactionEntity transaction)
        {
            // The deleted list must not be null, because RemoveInvalidEntities calls Where on it,
            // and Where throws ArgumentNullException for a null source. The local removal happens
            // before any delete request is sent.
            var validDeletedPenetrationProductList = await RemoveInvalidEntities(deletedPenetrationProductList).ConfigureAwait(false);
            if (validDeletedPenetrationProductList.Any())
            {
                await UploadAndSetStatus(transaction.Id.Value, validDeletedPenetrationProductList.First()).ConfigureAwait(false);
                var remaining = validDeletedPenetrationProductList.Skip(1);
                if(remaining.Any())
                {
                    //Concurrent upload
                    await remaining.ParallelForEachAsync(
                        async product =>
                        {
                            await UploadAndSetStatus(transaction.Id.Value, product).ConfigureAwait(false);
                        }, NetworkConstants.ConcurrentmaxDegreeOfParallelism).ConfigureAwait(false);
                }
                // The count is taken after filtering, so products removed locally are not included
                // in it.
                Log.Info($"{nameof(UploadPenetrationProductService)} Deleted for creating PenetrationProduct {validDeletedPenetrationProductList.Count()}");
            }
        }

        /// <summary>
        /// Splits the deleted list. Items with an Id below 0 and IsDeleted true are removed from
        /// the local store and dropped; the rest are returned as a list. For example, deleted
        /// products with Ids -4 and 15 lead to a local removal of -4 and a result holding only 15.
        /// A null Id is not below 0, so that item is kept.
        /// </summary>
        private async Task<IEnumerable<PenetrationProductEntity>> RemoveInvalidEntities(IEnumerable<PenetrationProductEntity> deletedPenetrationProductList)
        {
            //Invalid entities : additional product with Id < 0 and IsDeleted = true -> hard delete
            var invalidAdditionalProducts = deletedPenetrationProductList.Where(p => p.Id < 0 && p.IsDeleted);
            // invalidAdditionalProducts is a lazy query, so Any, ToList, Count and Contains each
            // run the filter again over the input.
            if (invalidAdditionalProducts.Any())
            {
                await additionalProductRepository.RemoveRangeAsync(invalidAdditionalProducts.ToList()).ConfigureAwait(false);
                Log.Info($"{nameof(UploadPenetrationProductService)} Removed invalid additional products count {invalidAdditionalProducts.Count()}");
            }
            // ToList fixes the result, so callers enumerate it without re-running the filter or
            // the Contains checks.
            return deletedPenetrationProductList.Where(p => !invalidAdditionalProducts.Contains(p)).ToList();
        }

        /// <summary>
        /// Sends one product, then marks the local row sent: a deleted one goes as it is, with the
        /// server id the server deletes by, a created one as its upload copy.
        /// </summary>
        private async Task UploadAndSetStatus(long transactionId, PenetrationProductEntity penetrationProduct)
        {
            // The choice depends on IsDeleted alone, not on which set the product came from.
            if (penetrationProduct.IsDeleted)
            {
                await uploadPenetrationProductProvider.DeletePenetrationProducts(new[] { penetrationProduct }, transactionId).ConfigureAwait(false);
            }
            else
            {
                await uploadPenetrationProductProvider.CreatePenetrationProducts(new[] { MapPenetrationProductModel(penetrationProduct) }, transactionId).ConfigureAwait(false);
            }

            // Runs only after the provider call returned without throwing, so a failed send leaves
            // the row unmarked for this item.
            await SyncMachineRepository.SetSyncStatusToSentFor(penetrationProduct).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds the create copy with Id cleared. PenetrationId becomes null only when it is
        /// negative, so -7 goes as null while 0 and 40 are kept. Fields not set here keep the new
        /// entity's defaults.
        /// </summary>
        private PenetrationProductEntity MapPenetrationProductModel(PenetrationProductEntity model)
        {
            return new PenetrationProductEntity
            {
                Id = null,
                Quantity = model.Quantity,
                Name = model.Name,
                PenetrationId = (model.PenetrationId < 0) ? null : model.PenetrationId,
                PenetrationLocalUniqueId = model.PenetrationLocalUniqueId,
                ApplyOrder = model.ApplyOrder,
                IsDeleted = model.IsDeleted,
                Version = model.Version,
                UpdatedDate = model.UpdatedDate,
                CreatedDate = model.CreatedDate
            };
        }
    }
}
