/*
 * Per-project sync operations: uploading a transaction's delta, rolling back its changes,
 * downloading and applying a delta by project id, deleting uploaded created data and loading
 * project details.
 */
using System.Threading.Tasks;
using Models.Transactions;

namespace SyncMachine.Interfaces
{
    public interface ISyncProjectsService
    {
        Task UploadDeltaProjectAsync(TransactionEntity transaction);

        Task RollbackTransactionChangesAsync(TransactionEntity transaction);

        Task DownloadAndApplyDeltaAsync(long projectId);

        Task DeleteUploadedCreatedDataAsync(TransactionEntity transactionEntity);

        Task LoadProjectDetailsAsync(long projectId);
    }
}
