/*
 * Creates a local backup file on a background task and logs the outcome. An IOException is treated
 * as a likely disk-space problem and shown to the user through the notification queue. Any other
 * exception is logged and reported to metrics. No exception leaves CreateBackup, so callers cannot
 * tell from the call whether a backup was written.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using CrossCutting.Enums;
using CrossCutting.Interfaces;
using Elteza.Metrics.Common;
using MvvmCross.Logging;

namespace BusinessLogic.Services
{
    public class BackupDataService : IBackupDataService
    {
        private readonly ILocalStorageHelper localStorageHelper;
        private readonly IMvxLog log;
        private readonly INotificationQueue notificationQueue;
        private readonly IBackgroundTaskService backgroundTaskService;
        private readonly IMetrics metrics;

        public BackupDataService(
            ILocalStorageHelper localStorageHelper,
            INotificationQueue notificationQueue,
            IMvxLog log,
            IBackgroundTaskService backgroundTaskService,
            IMetrics metrics)
        {
            this.localStorageHelper = localStorageHelper;
            this.notificationQueue = notificationQueue;
            this.log = log;
            this.backgroundTaskService = backgroundTaskService;
            this.metrics = metrics;
        }

        public async Task CreateBackup()
        {
            try
            {
                // Awaiting the background task lets an exception carried by that task reach the
                // catch blocks below. The success line is logged only after the task completes.
                await backgroundTaskService.RunInBackgroundAsync(() => localStorageHelper.CreateBackupFlie()).ConfigureAwait(false);
                log.Info("BackupDataService Backup created successfully");
            }
            catch (IOException ex)
            {
                log.Info($"BackupDataService Possible problem with disk spaсe during backup : {ex.Message}");
                notificationQueue.SetError(ErrorState.NotEnoughSpace);
            }
            catch (Exception ex)
            {
                log.ErrorException("BackupDataService During creating backup some exception was happened", ex);
                metrics.TrackError("Failed to generate a backup file", exception: ex);
            }
        }
    }
}
