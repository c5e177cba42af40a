using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Threading.Tasks;
using CrossCutting.Constants;
using CrossCutting.Enums;
using CrossCutting.Exceptions;
using Models.Synchronization.Commands;
using MvvmCross.Logging;

namespace SyncMachine.CommandHandlers
{
    public partial class DownloadZeroDeltaCommandHandler
    {
        /// <summary>
        /// Downloads the whole project (the delta from version 0) and its details. When the server
        /// refuses the project, the partly stored data is removed and the user is told why: a
        /// project the server no longer finds for this user is unassigned.
        /// </summary>
        public async Task HandleAsync(SyncCommandEntity command)
        {
            try
            {
                var downloadWatch = Stopwatch.StartNew();
                await this.syncProjectsService.DownloadAndApplyDeltaAsync(command.ProjectId).ConfigureAwait(false);
                await this.syncProjectsService.LoadProjectDetailsAsync(command.ProjectId).ConfigureAwait(false);
                downloadWatch.Stop();
                this.metrics.TrackEvent(MetricsConstants.EventNameFinishedLoadingAssignedProject, new Dictionary<string, string>() { { MetricsConstants.TimeElapsedInMilliSeconds, downloadWatch.ElapsedMilliseconds.ToString() } });

                var projectDetails = await this.projectDetailsRepository.GetAsync(x => x.ProjectId == command.ProjectId).ConfigureAwait(false);
                this.notificationQueue.SetInfo(InfoState.ProjectDownloadSuccess, projectDetails.ProjectId, projectDetails.ProjectName);
            }
            catch (RequestException exception) when (!exception.IsConnectionError())
            {
                this.log.ErrorException($"{nameof(DownloadZeroDeltaCommandHandler)} Download of project {command.ProjectId} refused", exception);
                await this.DeleteProjectAndSetError(command, exception.StatusCode == HttpStatusCode.NotFound ? ErrorState.ProjectUnassigned : ErrorState.DownloadingFailed).ConfigureAwait(false);
            }
        }
    }
}
