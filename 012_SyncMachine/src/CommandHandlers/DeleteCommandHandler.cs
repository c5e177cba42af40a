/*
 * Handles a sync delete command. A command of type Delete removes all local data for its project
 * and queues a success notice with the project's id and name. Any other command type deletes only
 * the project's sub-projects. Any exception is logged and turned into a generic sync-failed error,
 * so it never reaches the caller.
 */
using System.Threading.Tasks;
using SyncMachine.Interfaces;
using Models.Synchronization.Commands;
using CrossCutting.Constants;
using CrossCutting.Interfaces;
using Models;
using DataAccess.Database.Repositories;
using CrossCutting.Enums;
using MvvmCross.Logging;

namespace SyncMachine.CommandHandlers
{
    public class DeleteCommandHandler : IDeleteCommandHandler
    {
        private readonly IDeleteService deleteService;
        private readonly INotificationQueue notificationQueue;
        private readonly IMvxLog log;
        private readonly IRepository<ProjectDetailsEntity> projectDetailsRepository;

        public DeleteCommandHandler(IDeleteService deleteService, INotificationQueue notificationQueue,
            IRepository<ProjectDetailsEntity> projectDetailsRepository, IMvxLog log)
        {
            this.deleteService = deleteService;
            this.notificationQueue = notificationQueue;
            this.projectDetailsRepository = projectDetailsRepository;
            this.log = log;
        }

        public async Task HandleAsync(SyncCommandEntity command)
        {
            try
            {
                if (command.Type == SyncType.Delete)
                {
                    // The project's details are read before the deletion runs, because the
                    // notification needs them afterwards. If this yields null, the notification
                    // line throws after the data is already deleted, and the catch reports
                    // SyncFailed instead of success.
                    var projectDetails = await this.projectDetailsRepository.GetAsync(x => x.ProjectId == command.ProjectId).ConfigureAwait(false);
                    await this.deleteService.DeleteProjectDataByIdAsync(command.ProjectId).ConfigureAwait(false);
                    this.notificationQueue.SetInfo(InfoState.ProjectDeletedSuccess, projectDetails.ProjectId, projectDetails.ProjectName);
                }
                else
                {
                    await this.deleteService.DeleteSubProjectsAsync(command.ProjectId).ConfigureAwait(false);
                }
            }
            catch (System.Exception e)
            {
                // The class name is the log tag. The exception is swallowed after this, so the
                // awaiting caller always completes normally.
                this.log.ErrorException(nameof(DeleteCommandHandler), e);
                this.notificationQueue.SetError(ErrorState.SyncFailed);
            }
        }
    }
}
