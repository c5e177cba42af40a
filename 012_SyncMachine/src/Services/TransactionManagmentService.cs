/*
 * Coordinates the server-side transaction that wraps a project upload: opening it, committing it
 * and polling its status, or rolling it back. A local TransactionEntity row records the open
 * transaction and whether a commit was started. A transaction left over from an interrupted run is
 * therefore found by LoadOrInitTransaction and committed before a new one is opened. Commit calls
 * the server, marks the local row committed, then polls the status under a Polly retry policy;
 * only CommitSuccess leads to cleanup and removal of the row. Rollback undoes the server
 * transaction, resets sent entities through SyncProjectsService, and removes the row.
 */
using System;
using System.Threading.Tasks;
using CrossCutting.Exceptions;
using DataAccess.Interfaces;
using Elteza.Metrics.Common;
using Models;
using Models.Enums;
using Models.Transactions;
using MvvmCross.Logging;
using Networking.Interfaces;
using Polly;
using Polly.Retry;
using SyncMachine.Interfaces;

namespace SyncMachine.Services
{
    public class TransactionManagmentService : ITransactionManagmentService
    {
        /// <summary>
        /// Total number of status checks: one initial call plus AttemptsUntilCommited - 1 retries,
        /// so seven checks in all.
        /// </summary>
        private const int AttemptsUntilCommited = 7;
        private const int DelayBetweenAttempts = 5000;
        private readonly ITransactionRepository transactionRepository;
        private readonly ITransactionProvider transactionProvider;
        private readonly ISyncProjectsService syncProjectsService;
        private readonly IConflictHandler conflictHandler;
        private readonly IMvxLog log;
        private readonly IMetrics metrics;
        /// <summary>
        /// Retries only while the polled status is CommitInProgress; any other status ends polling
        /// at once.
        /// </summary>
        private readonly AsyncRetryPolicy<TransactionStatus> trasnactionStatusRetryPolicy;

        public TransactionManagmentService(
            ITransactionRepository transactionRepository,
            ITransactionProvider transactionProvider,
            ISyncProjectsService syncProjectsService,
            IConflictHandler conflictHandler,
            IMvxLog log,
            IMetrics metrics)
        {
            this.transactionRepository = transactionRepository;
            this.transactionProvider = transactionProvider;
            this.syncProjectsService = syncProjectsService;
            this.conflictHandler = conflictHandler;
            this.log = log;
            this.metrics = metrics;

            // Six retries wait 2^n seconds each (2, 4, 8, 16, 32 and 64), so polling spends about
            // 126 seconds waiting before it gives up.
            trasnactionStatusRetryPolicy = Policy.HandleResult<TransactionStatus>(transactionStatus => transactionStatus == TransactionStatus.CommitInProgress)
                .WaitAndRetryAsync(AttemptsUntilCommited - 1, retryAttempt =>
                {
                    return TimeSpan.FromSeconds(Math.Pow(2, retryAttempt));
                });
        }

        public async Task<TransactionEntity> LoadOrInitTransaction(long projectId)
        {
            // A row found here is a transaction that was neither removed after a successful commit
            // nor rolled back.
            var existingTransaction = await transactionRepository.GetByProjectId(projectId).ConfigureAwait(false);

            if (existingTransaction != null)
            {
                try
                {
                    log.Info($"{nameof(TransactionManagmentService)} Existing transaction will be committed {existingTransaction.Id}");

                    // The local row is flagged committed before the server commit call. If the run
                    // stops mid-commit, a later status poll treats a server report of upload in
                    // progress as commit in progress.
                    var transaction = await SaveCommitedTransactionStatusAsync(existingTransaction).ConfigureAwait(false);
                    await CommitTransactionAsync(transaction).ConfigureAwait(false);

                    // A new transaction is opened only after the old one has been committed and
                    // its local row removed.
                    return await InitNewTransaction(projectId).ConfigureAwait(false);
                }
                catch (RequestException exception)
                {
                    log.Error(exception, $"Failed to commit transaction for project {projectId} with id {existingTransaction.Id}");
                    // Only RequestException is caught here; the plain exceptions thrown for an
                    // unexpected status or an exhausted poll propagate. Connection errors are
                    // rethrown, so the leftover row stays and is retried on the next call. Any
                    // other request failure is treated as a conflict: the handler runs, the old
                    // transaction is rolled back, and a fresh one is opened.
                    if (!exception.IsConnectionError())
                    {
                        await conflictHandler.HandleProjectSynchronizationExceptionAsync(projectId).ConfigureAwait(false);
                        return await RollbackAndIntiNewTrasaction(existingTransaction, projectId).ConfigureAwait(false);
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            else
            {
                 return await InitNewTransaction(projectId).ConfigureAwait(false);
            }
        }

        public Task ProcessingTransactionAsync(TransactionEntity transaction)
        {
            // Only logs and delegates; the entity upload itself happens in SyncProjectsService.
            log.Info($"{nameof(TransactionManagmentService)} UploadDeltaProject transaction {transaction?.Id}");
            return syncProjectsService.UploadDeltaProjectAsync(transaction);
        }

        public async Task CommitTransactionAsync(TransactionEntity transaction)
        {
            log.Info($"{nameof(TransactionManagmentService)} Commit transaction {transaction?.Id}");

            // Id.Value throws InvalidOperationException when the transaction has no Id, before any
            // server call is made.
            await transactionProvider.CommitTransactionAsync(transaction.Id.Value).ConfigureAwait(false);

            // Flagging the row committed before polling is what lets GetTransactionStatus override
            // a stale upload-in-progress status.
            transaction = await SaveCommitedTransactionStatusAsync(transaction).ConfigureAwait(false);
            var transactionStatus = await GetTransactionStatus(transaction).ConfigureAwait(false);

            // Cleanup runs only on CommitSuccess. Uploaded created data is deleted before the row
            // is removed, so if the deletion throws, the row remains and LoadOrInitTransaction
            // will find it again.
            if (transactionStatus == TransactionStatus.CommitSuccess)
            {
                await syncProjectsService.DeleteUploadedCreatedDataAsync(transaction).ConfigureAwait(false);
                await transactionRepository.RemoveAsync(transaction).ConfigureAwait(false);
            }
            else
            {
                log.Error($"Transacton commit failed and doesn't raised exception. Transaction id {transaction.Id} and status {transactionStatus}");
                // Any other status returned by the poll, such as a failure status, ends here with
                // an exception rather than letting sync continue.
                throw new Exception("Unexpected transaction status, sync should be stopped");
            }
        }

        public async Task RollbackCommitAsync(TransactionEntity transaction)
        {
            log.Info($"{nameof(TransactionManagmentService)} RollbackCommit transaction {transaction?.Id}");
            // Server rollback comes first, then local sent flags are reset, and the local row is
            // removed last, so a failure in an earlier step leaves the row in place.
            await transactionProvider.RollbackTransactionAsync(transaction.Id.Value).ConfigureAwait(false);
            await syncProjectsService.RollbackTransactionChangesAsync(transaction).ConfigureAwait(false);
            await transactionRepository.RemoveAsync(transaction).ConfigureAwait(false);
        }

        private async Task<TransactionEntity> InitNewTransaction(long projectId)
        {
            // The server supplies the id and expiry; the local row starts uncommitted and is
            // stored before being returned.
            var transactionResponse = await transactionProvider.InitTransactionAsync().ConfigureAwait(false);
            var transaction = new TransactionEntity
            {
                Id = transactionResponse.TransactionId,
                Expires = transactionResponse.Expires,
                ProjectId = projectId,
                IsCommited = false
            };
            log.Info($"{nameof(TransactionManagmentService)} New transaction {transaction?.Id}");
            await transactionRepository.AddAsync(transaction);

            return transaction;
        }

        private async Task<TransactionStatus> GetTransactionStatus(TransactionEntity transaction)
        {
            var commitStatus = await trasnactionStatusRetryPolicy
                .ExecuteAsync(async () =>
            {
                var transactionResponse = await transactionProvider.GetTransactionStatus(transaction.Id.Value)
                                                                   .ConfigureAwait(false);
                log.Info($"{nameof(TransactionManagmentService)} Sync Trasnsaction status {transactionResponse.Status}");

                // The server can still report the upload phase after the client has requested the
                // commit. When the local row is flagged committed, this is treated as
                // CommitInProgress, so the policy keeps polling instead of returning an unexpected
                // status.
                if (transactionResponse.Status == TransactionStatus.DataUploadToServerInProgress && transaction.IsCommited)
                {
                    transactionResponse.Status = TransactionStatus.CommitInProgress;
                    log.Warn($"{nameof(TransactionManagmentService)} Sync Trasnsaction status overridden with local data");
                    metrics.TrackEvent("Transaction has been overridden by local info. Review server load");
                }

                return transactionResponse.Status;
            }).ConfigureAwait(false);

            // Still CommitInProgress after the policy ran means all seven checks saw a commit in
            // progress.
            if (commitStatus == TransactionStatus.CommitInProgress)
            {
                throw new Exception($"Transaction commit has not been handled during {AttemptsUntilCommited} status checks");
            }

            return commitStatus;
        }

        /// <summary>
        /// Used when committing a leftover transaction fails with a request error that is not a
        /// connection error.
        /// </summary>
        private async Task<TransactionEntity> RollbackAndIntiNewTrasaction(TransactionEntity transaction, long projectId)
        {
            await RollbackCommitAsync(transaction).ConfigureAwait(false);
            
            return await InitNewTransaction(projectId).ConfigureAwait(false);
        }

        /// <summary>
        /// True whenever a local transaction row exists for the project, whatever its committed
        /// flag.
        /// </summary>
        public async Task<bool> HasLocalTransaction(long projecId)
        {
            var existingTransaction = await transactionRepository.GetByProjectId(projecId).ConfigureAwait(false);
            return existingTransaction != null;
        }

        /// <summary>
        /// Clears the committed flag on the local row only; no server call is made.
        /// </summary>
        public Task RollbackCommitedStatus(TransactionEntity transaction)
        {
            transaction.IsCommited = false;
            return transactionRepository.UpdateAsync(transaction);
        }

        /// <summary>
        /// Mutates the passed entity, persists it and returns the same instance.
        /// </summary>
        private async Task<TransactionEntity> SaveCommitedTransactionStatusAsync(TransactionEntity transactionEntity)
        {
            transactionEntity.IsCommited = true;
            await transactionRepository.UpdateAsync(transactionEntity).ConfigureAwait(false);
            return transactionEntity;
        }
    }
}
