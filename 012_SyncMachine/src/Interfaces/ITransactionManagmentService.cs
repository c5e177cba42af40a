/*
 * Manages a project's sync transaction: checking for a local one, loading or creating it, marking
 * it as processing, committing it, and rolling back either a commit or its committed status.
 */
using System.Threading.Tasks;
using Models.Synchronization;
using Models.Transactions;

namespace SyncMachine.Interfaces
{
    public interface ITransactionManagmentService
    {
        Task<bool> HasLocalTransaction(long projecId);

        Task<TransactionEntity> LoadOrInitTransaction(long projectId);

        Task ProcessingTransactionAsync(TransactionEntity transaction);

        Task CommitTransactionAsync(TransactionEntity transaction);

        Task RollbackCommitAsync(TransactionEntity transaction);

        Task RollbackCommitedStatus(TransactionEntity transaction);
    }
}
