/*
 * Decides whether local changes to a project may be applied. A project counts as still syncing
 * while its transaction is committed or while sync commands for it remain in the command
 * repository. The public per-project check also posts an error to the notification queue, and it
 * picks which error by connectivity. IsAnyProjectSyncing only asks whether any command is queued
 * and posts nothing.
 */
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using CrossCutting.Enums;
using CrossCutting.Interfaces;
using DataAccess.Database.Repositories;
using DataAccess.Interfaces;
using Models.Synchronization.Commands;

namespace BusinessLogic.Services
{
    public class ApplyChangesValidator : IApplyChangesValidator
    {
        private readonly IRepository<SyncCommandEntity> commandRepositoty;
        private readonly ITransactionRepository transactionRepository;
        private readonly INotificationQueue notificationQueue;
        private readonly IConnection connection;

        public ApplyChangesValidator(
            IRepository<SyncCommandEntity> commandRepositoty,
            ITransactionRepository transactionRepository,
            INotificationQueue notificationQueue,
            IConnection connection)
        {
            this.commandRepositoty = commandRepositoty;
            this.transactionRepository = transactionRepository;
            this.notificationQueue = notificationQueue;
            this.connection = connection;
        }

        /// <summary>
        /// A true result means changes must be blocked, and the notification is a side effect of
        /// this call. Online, the user is told to wait until the sync finishes. Offline, the user
        /// is told a sync is required.
        /// </summary>
        public async Task<bool> IsProjectSyncing(long projectId)
        {
            var result = await IsProjectSyncingInternal(projectId);
            if (result)
            {
                if (connection.IsOnline)
                {
                    notificationQueue.SetError(ErrorState.ErrorApplyChangesUntilSync);
                }
                else
                {
                    notificationQueue.SetError(ErrorState.SyncRequired);
                }
            }

            return result;
        }

        /// <summary>
        /// True when at least one sync command is stored for any project.
        /// </summary>
        public Task<bool> IsAnyProjectSyncing()
        {
            return commandRepositoty.AnyAsync();
        }

        /// <summary>
        /// A committed transaction decides the result without querying commands. Otherwise the
        /// result is whether any command carries this projectId. A missing transaction falls
        /// through to the command query.
        /// </summary>
        private async Task<bool> IsProjectSyncingInternal(long projectId)
        {
            var transaction = await transactionRepository.GetByProjectId(projectId).ConfigureAwait(false);
            if (transaction != null && transaction.IsCommited)
            {
                return true;
            }

            return await commandRepositoty.AnyAsync(x => x.ProjectId == projectId).ConfigureAwait(false);
        }
    }
}
