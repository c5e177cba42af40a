/*
 * Base for upload services of sync entities. Subclasses implement UploadEntities and
 * RollbackSentStatus, and can reuse ChunkedUploadData to send a list in fixed-size batches and
 * mark each sent batch through the sync repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DataAccess.Database.Repositories;
using Models;
using Models.Transactions;
using MvvmCross.Logging;
using SyncMachine.Interfaces;
using Models.Constants;

namespace SyncMachine.Services.UploadEntitiesServices
{
    public abstract class CommonUploadService<T> : IUploadEntityService<T> where T: SynchronizationEntity, new()
    {
        protected IMvxLog Log { get; }

        protected ISyncMachineRepository SyncMachineRepository { get; }

        public CommonUploadService(
            ISyncMachineRepository syncMachineRepository,
            IMvxLog log) {
            SyncMachineRepository = syncMachineRepository;
            Log = log;
        }

        /// <summary>
        /// Sends UploadBatchSize items per batch: 2.5 times that many entities go out as two full
        /// batches and one half batch, and an empty list sends nothing. Each batch is uploaded and
        /// then marked Sent before the next one is taken, so a failure leaves earlier batches Sent
        /// and later ones untouched. When mapFunc is given, only the mapped items are uploaded,
        /// while the status update uses the original batch items.
        /// </summary>
        protected async Task ChunkedUploadData(List<T> entitiesToUpload, long transactionId, Func<IEnumerable<T>, long, Task> uploadFunc, Func<T, T> mapFunc = null)
        {
            int batchNumber = 0;
            while (batchNumber * KeyConstants.UploadBatchSize < entitiesToUpload.Count)
            {
                var batch = entitiesToUpload.Skip(batchNumber * KeyConstants.UploadBatchSize).Take(KeyConstants.UploadBatchSize).ToList();

                List<T> batchToUpload = batch;
                if (mapFunc != null)
                {
                    batchToUpload = batch.Select(mapFunc).ToList();
                }

                await uploadFunc(batchToUpload, transactionId).ConfigureAwait(false);
                Log.Info($"{nameof(CommonUploadService<T>)} Sent entities {batch.Count}");
                await SyncMachineRepository.SetSyncStatusToSentFor<T>(batch).ConfigureAwait(false);
                Log.Info($"{nameof(CommonUploadService<T>)} Saved enities {batch.Count}");
                batchNumber++;
            }
        }

        public abstract Task RollbackSentStatus(TransactionEntity transaction);

        public abstract Task UploadEntities(TransactionEntity transaction);
    }
}
