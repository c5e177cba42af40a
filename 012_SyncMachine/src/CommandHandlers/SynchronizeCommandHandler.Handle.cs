using System.Threading.Tasks;
using CrossCutting.Constants;
using CrossCutting.Enums;
using CrossCutting.Exceptions;
using Models.Synchronization.Commands;
using MvvmCross.Logging;
using Models.Transactions;

namespace SyncMachine.CommandHandlers
{
    public partial class SynchronizeCommandHandler
    {
        /// <summary>
        /// Uploads the project's local changes in one server transaction and commits it, then
        /// downloads and applies the server's delta and refreshes the project details. A request
        /// the server refuses is a conflict: the transaction is rolled back, so the local changes
        /// stay pending, and the conflict handler tells the user (or clears products deleted
        /// before they were ever sent); anything else goes on to the sync machine as a failed sync.
        /// </summary>
        public async Task HandleAsync(SyncCommandEntity command)
        {
            TransactionEntity transaction = null;
            try
            {
                transaction = await LoadOrInitTransaction(command, transaction).ConfigureAwait(false);
                await ProcessingTransaction(transaction).ConfigureAwait(false);
                await CommitTransaction(transaction).ConfigureAwait(false);
            }
            catch (RequestException exception) when (!exception.IsConnectionError())
            {
                logger.ErrorException($"{nameof(SynchronizeCommandHandler)} Server refused the changes of project {command.ProjectId}", exception);
                if (transaction != null)
                {
                    await transactionManagmentService.RollbackCommitAsync(transaction).ConfigureAwait(false);
                }

                if (await conflictHandler.HandleConflictAsync(exception, command.ProjectId).ConfigureAwait(false))
                {
                    metrics.TrackEvent(MetricsConstants.EventSyncConflict);
                }
                else if (await conflictHandler.HandleInvalidAdditionalProductConflict(command.ProjectId).ConfigureAwait(false))
                {
                    metrics.TrackEvent(MetricsConstants.EventSolvedAdditionalProductIssue);
                }
                else
                {
                    throw;
                }

                return;
            }

            await DownloadAndApplyDelta(command).ConfigureAwait(false);
            await LoadProjectDetails(command).ConfigureAwait(false);

            var projectDetails = await GetProjectDetails(command).ConfigureAwait(false);
            notificationQueue.SetInfo(InfoState.SyncFinished, projectDetails.ProjectId, projectDetails.ProjectName);
        }
    }
}
