using System.Threading.Tasks;
using Models.Transactions;

namespace Networking.Interfaces
{
    /// <summary>
    /// Defines methods for using DM transactions
    /// </summary>
    public interface ITransactionProvider
    {
        /// <summary>
        /// Initializes a DM transaction
        /// </summary>
        /// <returns>Transaction id</returns>
        Task<TransactionResponseModel> InitTransactionAsync();

        /// <summary>
        /// Commit transaction
        /// </summary>
        /// <param name="transactionId">The transaction id</param>
        Task CommitTransactionAsync(long transactionId);

        /// <summary>
        /// Rollback transaction
        /// </summary>
        /// <param name="transactionId">The transaction id</param>
        Task RollbackTransactionAsync(long transactionId);

        /// <summary>
        /// Get the transaction status
        /// </summary>
        /// <param name="transactionId">The transaction id</param>
        /// <returns>The transaction response model</returns>
        Task<TransactionResponseModel> GetTransactionStatus(long transactionId);
    }
}
