/*
 * Starts, commits, rolls back and queries server-side transactions by id on the QuasadexDm
 * service. Each operation goes through ExecuteHttpCall and uses the main shared cancellation
 * source.
 */
using Networking.Interfaces;
using System.Threading.Tasks;
using CrossCutting.Interfaces;
using Models.Transactions;
using Models;

namespace Networking.Providers
{
	public class TransactionProvider : QuasadexDmProvider, ITransactionProvider
	{
		public TransactionProvider(ILoginProvider loginProvider, IConnection connection)
			: base(loginProvider, connection)
        {
        }

		public Task<TransactionResponseModel> InitTransactionAsync()
		{
			return ExecuteHttpCall(() => QuasadexDmHttpProvider.InitTransaction(cancellationTokenSource.Token));
		}

		public Task CommitTransactionAsync(long transactionId)
		{
			// After a relogin, the same commit request is sent a second time with the same
			// transactionId, and the shared source is read anew.
			return ExecuteHttpCall(() => QuasadexDmHttpProvider.CommitAsyncTransaction(transactionId, cancellationTokenSource.Token));
		}

		public Task RollbackTransactionAsync(long transactionId)
		{
			// Rollback follows the same relogin-and-repeat handling as commit.
			return ExecuteHttpCall(() => QuasadexDmHttpProvider.RollbackAsyncTransaction(transactionId, cancellationTokenSource.Token));
		}

        public Task<TransactionResponseModel> GetTransactionStatus(long transactionId)
        {
            return ExecuteHttpCall(() => QuasadexDmHttpProvider.GetTransactionStatus(transactionId, cancellationTokenSource.Token));
        }
	}
}
