/*
 * Runs a single background loop that works through persisted sync commands one at a time, keeping
 * an in-memory queue alongside the command repository. AddAsync stores and enqueues a new command
 * and calls Start, which creates the loop only if none is running; the loop clears its own task
 * reference once the queue is empty. Each command is peeked, handed to a handler picked by its
 * type, and dequeued afterwards whatever the outcome, while failures are mapped to notification
 * errors. Connection changes and login or app-update conditions drop non-delete work from the
 * queue and raise SyncRestarted.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using CrossCutting.Enums;
using CrossCutting.Events;
using CrossCutting.Interfaces;
using DataAccess.Database.Repositories;
using Models.Synchronization.Commands;
using MvvmCross;
using MvvmCross.Logging;
using Networking.Exceptions;
using Networking.Extensions;
using SyncMachine.Interfaces;

namespace SyncMachine.Services
{
    public class SyncMachineService : ISyncMachineService
    {
        private readonly IRepository<SyncCommandEntity> commandRepositoty;
        private readonly IDeleteService deleteService;
        private readonly IConnection connection;
        private readonly IBackgroundTaskService backgroundModeService;
        private readonly INotificationQueue notificationQueue;
        private readonly IAppUpdateService appUpdateService;
        private readonly IMvxLog logger;

        /// <summary>
        /// Null means no loop is running; it is read and written only under keyLock, so at most one
        /// loop is created at a time.
        /// </summary>
        private Task? syncTask;
        private readonly object keyLock = new object();
        /// <summary>
        /// The head of this queue is the command currently being processed: it is peeked before
        /// handling and dequeued only in the loop's finally block.
        /// </summary>
        private readonly ConcurrentQueue<SyncCommandEntity> syncQueue = new ConcurrentQueue<SyncCommandEntity>();

        /// <summary>
        /// Serializes AddAsync with connection-driven restarts, so adding a command and clearing
        /// the queue do not interleave.
        /// </summary>
        private readonly SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);

        public event EventHandler<SyncEventArgs>? SyncFinished;
        public event EventHandler? SyncRestarted;

        public SyncMachineService(
            IRepository<SyncCommandEntity> commandRepositoty,
            IDeleteService deleteService,
            IConnection connection,
            IBackgroundTaskService backgroundModeService,
            IMvxLog logger,
            INotificationQueue notificationQueue,
            IAppUpdateService appUpdateService)
        {
            this.commandRepositoty = commandRepositoty;
            this.deleteService = deleteService;
            this.connection = connection;
            this.backgroundModeService = backgroundModeService;
            this.notificationQueue = notificationQueue;
            this.appUpdateService = appUpdateService;
            this.logger = logger;
            // Every connection change clears the queue when offline and starts the loop again, for
            // the lifetime of this service.
            this.connection.ConnectionChanged += ConnectionChanged;
        }

        public async Task<bool> AddAsync(SyncCommandEntity command)
        {
            await semaphoreSlim.WaitAsync();

            try
            {
                // An empty queue may mean nothing has been read from storage yet, so stored
                // commands are pulled in before the duplicate check.
                if (!syncQueue.Any())
                    await LoadCommandsFromStorage().ConfigureAwait(false);

                // Only one stored command per type and project is kept; a duplicate is rejected
                // with false, but the loop is still started so the existing one gets processed.
                if (await commandRepositoty.AnyAsync(c => c.Type == command.Type && c.ProjectId == command.ProjectId).ConfigureAwait(false))
                {
                    Start();
                    return false;
                }

                await commandRepositoty.AddAsync(command).ConfigureAwait(false);
                syncQueue.Enqueue(command);

                logger.Info($"{nameof(SyncMachineService)} Command added to queue {command.Id}");

                Start();
            }
            finally
            {
                semaphoreSlim.Release();
            }

            return true;
        }

        public void Start()
        {
            lock (keyLock)
            {
                if (syncTask != null)
                    return;

                // RunSynchronization is passed in rather than awaited here, so Start returns once
                // the task has been created.
                syncTask = backgroundModeService.RunInBackgroundAsync(RunSynchronization);
                logger.Info("SyncMachineService Sync task created");
            }
        }

        /// <summary>
        /// Reads the repository, not the queue, so commands waiting to be processed and the one in
        /// progress are both included.
        /// </summary>
        public async Task<List<long>> GetSyncingProjects(SyncType syncType)
        {
            return (await commandRepositoty.GetAllAsync(x => x.Type == syncType).ConfigureAwait(false))
                                           .Select(x => x.ProjectId)
                                           .ToList();
        }

        private async Task Synchronize()
        {
            await LoadCommandsFromStorage().ConfigureAwait(false);

            while (!TryReleaseSyncTask())
            {
                // A failed peek only restarts the check; the loop ends through TryReleaseSyncTask
                // once the queue is empty.
                if (!syncQueue.TryPeek(out var command))
                    continue;

                logger.Info($"{nameof(SyncMachineService)} Sync command processing started. Project {command.ProjectId}, type {command.Type}, Id {command.Id}");

                try
                {
                    // Before each command, a pending app update makes the queue drop Synchronize
                    // and DownLoadZeroDelta work; the head may then be a different command, so it
                    // is peeked again.
                    if (await IsNeedToCleanQueue().ConfigureAwait(false))
                    {
                        await CleanQueueAndRestartSync().ConfigureAwait(false);

                        if (!syncQueue.TryPeek(out command))
                        {
                            logger.Info("SyncMachineService Command could Not be peeked");
                            continue;
                        }
                    }

                    await ResolveHandlerForCommand(command).HandleAsync(command).ConfigureAwait(false);
                    // The command leaves storage only after its handler returns, so a failure
                    // before this point leaves it stored unless a catch branch removes it.
                    await CallSyncFinished(command).ConfigureAwait(false);
                }
                catch (LoginRequestException loginException)
                {
                    logger.InfoException($"{nameof(SyncMachineService)} Sync command LoginRequestException, Code {loginException.LoginErrorState}", loginException);
                    notificationQueue.SetError(loginException.LoginErrorState.ConvertToErrorState());
                    // Project data for every queued DownLoadZeroDelta command is deleted before
                    // the queue is cut down to delete commands.
                    await DeleteDownloadZeroDeltaCommands().ConfigureAwait(false);
                    await CleanQueueAndRestartSync().ConfigureAwait(false);
                }
                catch (NoConnectionException ex)
                {
                    // The failed command stays in storage here; only its queue entry is removed in
                    // finally.
                    await NoConnectionExceptionHandler(ex).ConfigureAwait(false);
                }
                catch (IOException ioex)
                {
                    // A socket error or a premature close counts as lost connectivity; any other
                    // IO failure reports NotReady and drops the command from storage.
                    if (ioex.CheckInnerException<SocketException>() || ioex.CheckInnerExceptionWithMessage<IOException>("Remote prematurely closed connection."))
                        await NoConnectionExceptionHandler(ioex).ConfigureAwait(false);
                    else
                    {
                        notificationQueue.SetError(ErrorState.NotReady);
                        await CallSyncFinished(command).ConfigureAwait(false);
                    }
                }
                catch (AggregateException ex)
                {
                    // Same split for wrapped exceptions: connectivity causes are treated as no
                    // connection, anything else as a general failure.
                    if (ex.ContainInnerException<NoConnectionException>() || ex.ContainInnerException<SocketException>() || ex.ContainInnerExceptionWithMessage<IOException>("Remote prematurely closed connection."))
                        await NoConnectionExceptionHandler(ex).ConfigureAwait(false);
                    else
                    {
                        await CommonExceptionHandler(command, ex).ConfigureAwait(false);
                    }
                }
                catch (Exception ex)
                {
                    await CommonExceptionHandler(command, ex).ConfigureAwait(false);
                }
                finally
                {
                    // Runs on every path, including the continue after a failed re-peek, where
                    // dequeuing an empty queue does nothing.
                    syncQueue.TryDequeue(out _);
                    logger.Info($"{nameof(SyncMachineService)} Sync command processing finished. Project {command?.ProjectId}, type {command?.Type}, Id {command?.Id}");
                }
            }
        }

        private bool TryReleaseSyncTask()
        {
            lock (keyLock)
            {
                // Cleared under the same lock as Start, and only when the queue is empty, so a
                // later Start can create a new loop once this one has drained the queue.
                if (!syncQueue.IsEmpty)
                    return false;

                syncTask = null;
                return true;
            }
        }

        private async Task RunSynchronization()
        {
            try
            {
                await Synchronize().ConfigureAwait(false);
            }
            catch
            {
                // If the loop throws, the reference is cleared so a later Start can create a new
                // loop instead of returning early forever.
                lock (keyLock)
                {
                    syncTask = null;
                }

                throw;
            }
        }

        private async Task CommonExceptionHandler(SyncCommandEntity command, Exception ex)
        {
            logger.ErrorException($"{nameof(SyncMachineService)} Sync command failed with exception:", ex);
            // Any other failure, including an unknown command type, is reported as SyncFailed and
            // the command is removed from storage so it is not retried.
            notificationQueue.SetError(ErrorState.SyncFailed);
            await CallSyncFinished(command).ConfigureAwait(false);
        }

        private async Task NoConnectionExceptionHandler(Exception ex)
        {
            logger.InfoException($"{nameof(SyncMachineService)} Sync command NoConnectionException:", ex);
            // Restarts first and sets BadConnections afterwards.
            await RestartSyncAfterConnectionChanged().ConfigureAwait(false);
            notificationQueue.SetError(ErrorState.BadConnections);
        }

        private Task RemoveSyncCommands()
        {
            logger.Info($"{nameof(SyncMachineService)} Removing Sync commands");
            // Removes Synchronize commands from storage only; DownLoadZeroDelta and delete
            // commands stay stored.
            return commandRepositoty.RemoveRangeAsync(x => x.Type == SyncType.Synchronize);
        }

        private async Task CallSyncFinished(SyncCommandEntity command)
        {
            await commandRepositoty.RemoveAsync(command).ConfigureAwait(false);
            SyncFinished?.Invoke(this, new SyncEventArgs(command.ProjectId, command.Type));
        }

        private void ClearSyncTaskAndSyncQueue()
        {
            // While online, the queue is left as it is.
            if (connection.IsOnline)
                return;

            ClearSyncQueueExceptDeleteCommands();
        }

        private void ClearSyncQueueExceptDeleteCommands()
        {
            logger.Info($"{nameof(SyncMachineService)} Clearing Sync queue");
            // ToList takes a snapshot before the queue is drained; Where and OrderBy then run over
            // that snapshot when the foreach enumerates it.
            var deleteCommands = syncQueue
                                .ToList()
                                .Where(x => x.Type == SyncType.Delete || x.Type == SyncType.DeleteUnassignedSubProject)
                                .OrderBy(x => x.Id);

            while (!syncQueue.IsEmpty)
                syncQueue.TryDequeue(out _);

            // Only Delete and DeleteUnassignedSubProject commands survive, re-enqueued in Id
            // order.
            foreach (var command in deleteCommands)
                syncQueue.Enqueue(command);
        }

        private async Task LoadCommandsFromStorage()
        {
            var projectSyncCommands = await commandRepositoty.GetAllAsync().ConfigureAwait(false);

            // Offline, Synchronize and DownLoadZeroDelta commands are left out of the queue but
            // not removed from storage.
            if (!connection.IsOnline)
                projectSyncCommands.RemoveAll(x => x.Type == SyncType.Synchronize || x.Type == SyncType.DownLoadZeroDelta);

            foreach (var command in projectSyncCommands.OrderBy(c => c.Id))
            {
                // Skips a stored command whose type and project are already queued; for example,
                // with (Delete, 5) queued and storage holding (Delete, 5) and (Synchronize, 7)
                // while online, only (Synchronize, 7) is added.
                if (!syncQueue.Any(c => (c.Type == command.Type) && (c.ProjectId == command.ProjectId)))
                    syncQueue.Enqueue(command);
            }
        }

        private IAsyncCommandHandler ResolveHandlerForCommand<T>(T command)
            where T : SyncCommandEntity
        {
            // Both delete types share one handler; any other type throws, which the sync loop
            // reports as SyncFailed.
            return command.Type switch
            {
                SyncType.DownLoadZeroDelta => Mvx.IoCProvider.Resolve<IDownloadZeroDeltaCommandHandler>(),
                SyncType.Synchronize => Mvx.IoCProvider.Resolve<ISynchronizeCommandHandler>(),
                SyncType.Delete => Mvx.IoCProvider.Resolve<IDeleteCommandHandler>(),
                SyncType.DeleteUnassignedSubProject => Mvx.IoCProvider.Resolve<IDeleteCommandHandler>(),
                _ => throw new NotImplementedException(),
            };
        }

        private async void ConnectionChanged(object sender, EventArgs eventArgs)
        {
            await RestartSyncAfterConnectionChanged().ConfigureAwait(false);
        }

        private async Task RestartSyncAfterConnectionChanged()
        {
            // Takes the same semaphore as AddAsync, so a restart waits for an add in progress to
            // finish.
            await semaphoreSlim.WaitAsync();

            try
            {
                if (!connection.IsOnline)
                    await RemoveSyncCommands().ConfigureAwait(false);

                ClearSyncTaskAndSyncQueue();
                // While the loop is still running, Start returns early and the existing loop
                // continues with the trimmed queue.
                Start();

                SyncRestarted?.Invoke(this, EventArgs.Empty);
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        private async Task<bool> IsNeedToCleanQueue()
        {
            var needToCleanQueue = syncQueue.Any(x => x.Type == SyncType.DownLoadZeroDelta || x.Type == SyncType.Synchronize);

            // The update service is asked only when the queue holds Synchronize or
            // DownLoadZeroDelta commands; otherwise the result is false.
            if (needToCleanQueue)
                needToCleanQueue = await appUpdateService.IsNeededToUpdate(true).ConfigureAwait(false);

            return needToCleanQueue;
        }

        private async Task CleanQueueAndRestartSync()
        {
            await RemoveSyncCommands().ConfigureAwait(false);
            // Unlike ClearSyncTaskAndSyncQueue, this clears the queue whether or not the device is
            // online.
            ClearSyncQueueExceptDeleteCommands();

            SyncRestarted?.Invoke(this, EventArgs.Empty);
        }

        private async Task DeleteDownloadZeroDeltaCommands()
        {
            // Iterates over a snapshot; the DownLoadZeroDelta entries stay in the queue until
            // CleanQueueAndRestartSync drops them.
            var syncQueueCopy = syncQueue.ToList();

            foreach (var command in syncQueueCopy)
            {
                if (command.Type == SyncType.DownLoadZeroDelta)
                {
                    await deleteService.DeleteProjectDataByIdAsync(command.ProjectId);
                    await commandRepositoty.RemoveAsync(command).ConfigureAwait(false);
                }
            }
        }
    }
}
