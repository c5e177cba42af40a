/*
 * Declares lookup of a transaction by project id plus asynchronous add, remove and update of
 * transaction entities.
 */
using System.Threading.Tasks;
using Models.Transactions;

namespace DataAccess.Interfaces
{
    public interface ITransactionRepository
    {
        Task<TransactionEntity> GetByProjectId(long projectId);

        Task AddAsync(TransactionEntity transaction);

        Task RemoveAsync(TransactionEntity transaction);

        Task UpdateAsync(TransactionEntity transaction);
    }
}
