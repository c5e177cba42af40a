/*
 * Holds the injected services of a handler for zero-delta download commands, shared across the
 * partial class. It also holds a helper that removes a project's local data and reports an error
 * for it. The helper reads the project details first, then deletes, then queues the error. This
 * order means the project name is read before any data is removed.
 */
using System.Threading.Tasks;
using SyncMachine.Interfaces;
using Models.Synchronization.Commands;
using CrossCutting.Enums;
using CrossCutting.Interfaces;
using MvvmCross.Logging;
using Elteza.Metrics.Common;
using Models;
using DataAccess.Database.Repositories;

namespace SyncMachine.CommandHandlers
{
    public partial class DownloadZeroDeltaCommandHandler : IDownloadZeroDeltaCommandHandler
    {
        private readonly ISyncProjectsService syncProjectsService;
        private readonly IDeleteService deleteService;
        private readonly INotificationQueue notificationQueue;
        private readonly IRepository<ProjectDetailsEntity> projectDetailsRepository;
        private readonly IMvxLog log;
        private readonly IMetrics metrics;

        public DownloadZeroDeltaCommandHandler(
            ISyncProjectsService syncProjectsService,
            IDeleteService deleteService,
            INotificationQueue notificationQueue,
            IRepository<ProjectDetailsEntity> projectDetailsRepository,
            IMvxLog log,
            IMetrics metrics)
        {
            this.syncProjectsService = syncProjectsService;
            this.deleteService = deleteService;
            this.notificationQueue = notificationQueue;
            this.projectDetailsRepository = projectDetailsRepository;
            this.log = log;
            this.metrics = metrics;
        }

        /// <summary>
        /// Used when a command has to end with the project gone. The queued error carries the
        /// command's project id and, where found, its name, so the user can tell which project was
        /// dropped.
        /// </summary>
        private async Task DeleteProjectAndSetError(SyncCommandEntity command, ErrorState errorState)
        {
            // This lookup must come before the delete call, because only this record supplies the
            // name passed to the notification.
            var project = await this.projectDetailsRepository.GetAsync(x => x.ProjectId == command.ProjectId).ConfigureAwait(false);
            // If no details row exists, the deletion still runs and the notification is sent
            // without a project name.
            await deleteService.DeleteProjectDataByIdAsync(command.ProjectId);
            this.notificationQueue.SetError(errorState, command.ProjectId, project?.ProjectName);
        }
    }
}
