/*
 * Adapts the generic transaction entity repository to the narrower transaction contract,
 * forwarding each call and returning the underlying task without awaiting it.
 */
using System.Threading.Tasks;
using DataAccess.Interfaces;
using Models.Transactions;

namespace DataAccess.Database.Repositories
{
    public class TransactionRepository : ITransactionRepository
    {
        private readonly IRepository<TransactionEntity> repository;

        public TransactionRepository(IRepository<TransactionEntity> repository)
        {
            this.repository = repository;
        }

        /// <summary>
        /// Looks up by project id through the predicate overload of GetAsync, so what comes back
        /// when no transaction or several match depends on that implementation.
        /// </summary>
        public Task<TransactionEntity> GetByProjectId(long projectId)
        {
            return repository.GetAsync(transaction => transaction.ProjectId == projectId);
        }

        public Task AddAsync(TransactionEntity transaction)
        {
            return repository.AddAsync(transaction);
        }

        public Task RemoveAsync(TransactionEntity transaction)
        {
            return repository.RemoveAsync(transaction);
        }

        public Task UpdateAsync(TransactionEntity transaction)
        {
            return repository.UpdateAsync(transaction);
        }
    }
}
