/*
 * Uploads the penetration images created on the device for a transaction's project. The class
 * implements the upload service interface directly and keeps its own repository and log instead of
 * using the shared base class. UploadEntities takes the Created set of the project's changed
 * images. Each image is turned into a CreateImageParameter, sent through the image provider, and
 * then marked sent locally. The first image completes alone, and the rest run at most four at a
 * time. RollbackSentStatus asks the repository to set this entity type back to the update status
 * for the project.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CrossCutting.Interfaces;
using Dasync.Collections;
using DataAccess.Database.Repositories;
using Models;
using Models.Service;
using Models.Transactions;
using MvvmCross.Logging;
using Networking;
using Networking.Interfaces.UploadEntitiesProviders;
using SyncMachine.Interfaces;

namespace SyncMachine.Services.UploadEntitiesServices
{
    public class UploadPenetrationImageService : IUploadEntityService<PenetrationImageEntity>
    {
        private readonly IUploadPenetrationImageProvider uploadPenetrationImageProvider;
        private readonly ISyncMachineRepository syncMachnieRepository;
        private readonly IMimeTypeService mimeTypeService;
        private readonly IMvxLog log;

        public UploadPenetrationImageService(IUploadPenetrationImageProvider uploadPenetrationImageProvider,
                                              ISyncMachineRepository syncMachineRepository,
                                              IMimeTypeService mimeTypeService,
                                              IMvxLog log)
        {
            this.uploadPenetrationImageProvider = uploadPenetrationImageProvider;
            this.syncMachnieRepository = syncMachineRepository;
            this.mimeTypeService = mimeTypeService;
            this.log = log;
        }

        public async Task UploadEntities(TransactionEntity transaction)
        {
            // Only bean.Created is used, so changed images that are not in the created set are not
            // sent by this service.
            var bean = await syncMachnieRepository.GetChangedEntityFor<PenetrationImageEntity>(transaction.ProjectId).ConfigureAwait(false);            
            await UploadCreatedPenetrationImages(bean.Created, transaction).ConfigureAwait(false);
        }

        public Task RollbackSentStatus(TransactionEntity transaction)
        {
            log.Info($"UploadPenetrationImageService Rollback sent state PenetrationImage");
            return syncMachnieRepository.SetSyncStatusToUpdateFor<PenetrationImageEntity>(transaction.ProjectId);
        }

        private async Task UploadCreatedPenetrationImages(IEnumerable<PenetrationImageEntity> createdPenetrationImagesList, TransactionEntity transaction)
        {
            if (createdPenetrationImagesList != null && createdPenetrationImagesList.Any())
            {
                // transaction.Id.Value throws InvalidOperationException when the transaction has
                // no Id. This first image is sent and marked before any other image starts.
                await UploadImageAndSetSyncStatus(transaction.Id.Value, createdPenetrationImagesList.First());
                var remaining = createdPenetrationImagesList.Skip(1);
                if(remaining.Any())
                {
                    //Concurrent image upload
                    await remaining.ParallelForEachAsync(
                        async image =>
                        {
                            // The parallel limit here is the literal 4, not
                            // NetworkConstants.ConcurrentmaxDegreeOfParallelism.
                            await UploadImageAndSetSyncStatus(transaction.Id.Value, image);
                        }, 4).ConfigureAwait(false); 
                }
                // The count covers every created image, including the first one.
                log.Info($"{nameof(UploadPenetrationImageService)} Sent for creating PenetrationImage {createdPenetrationImagesList.Count()}");
            }
        }

        private async Task UploadImageAndSetSyncStatus(long transactionId, PenetrationImageEntity penetrationImage)
        {
            // There is one provider call per image. The status write runs only if that call
            // returns without throwing.
            await uploadPenetrationImageProvider.CreatePenetrationImage(transactionId, PrepareCreateImageParameter(penetrationImage)).ConfigureAwait(false);
            await syncMachnieRepository.SetSyncStatusToSentFor<PenetrationImageEntity>(penetrationImage).ConfigureAwait(false);
            // This is logged per image, after the status write, using the local entity's Id.
            log.Info($"{nameof(UploadPenetrationImageService)} Saved sent state PenetrationImage {penetrationImage.Id}");
        }

        /// <summary>
        /// Decides how the server finds the owning penetration. A positive PenetrationId is sent as
        /// its decimal string; otherwise the local unique id is sent. For example, 57 becomes "57",
        /// while -2, 0 or null send PenetrationLocalUniqueId instead.
        /// </summary>
        private CreateImageParameter PrepareCreateImageParameter(PenetrationImageEntity image)
        {
            // The MIME type is derived from Location, the same value sent as ImageLocation, and
            // not from Path.
            return new CreateImageParameter
            {
                PenetrationId = image.PenetrationId > 0 ? image.PenetrationId.ToString() : image.PenetrationLocalUniqueId,
                ImagePath = image.Path,
                ImageCategory = image.ImageCategory,
                ImageLocation = image.Location,
                ImageMimeType = mimeTypeService.GetMimeType(image.Location),
                ImageApplyOrder = image.ApplyOrder
            };
        }
    }
}
