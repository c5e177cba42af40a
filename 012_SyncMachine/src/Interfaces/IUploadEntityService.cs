/*
 * Uploads one kind of SynchronizationEntity for a transaction and rolls back its sent status. T is
 * covariant, so a service for a derived type fits where the base type is expected.
 */
using Models;
using Models.Transactions;
using System.Threading.Tasks;

namespace SyncMachine.Interfaces
{
    public interface IUploadEntityService<out T> where T : SynchronizationEntity
    {
        Task UploadEntities(TransactionEntity transaction);

        Task RollbackSentStatus(TransactionEntity transaction);
    }
}
