/*
 * Keeps a queue of projects whose images still need downloading and drains it on a single
 * background task, one project per pass. StartDownloadImages refills the queue from the repository
 * and starts the background loop only when no loop is recorded, the queue is non-empty and the
 * connection is online. The loop peeks at the head project, downloads its images in batches, then
 * dequeues it. When the queue runs dry, the loop clears syncTask and calls StartDownloadImages
 * again to pick up new work. Going offline cancels the token, empties the queue and clears
 * syncTask, and syncTask, the queue and the token source are shared under keyLock and
 * semaphoreDownload.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dasync.Collections;
using CrossCutting.Enums;
using CrossCutting.Events;
using CrossCutting.Interfaces;
using DataAccess.Database.Repositories;
using Models.Service;
using SyncMachine.Interfaces;
using Models.Synchronization.Commands;
using MvvmCross.Logging;

namespace SyncMachine.Services
{
  public class DownloadImageService : IDownloadImageService
  {
    /// <summary>
    /// Images of one project are handled in slices of this size, each downloaded and saved before
    /// the next; 250 images give slices of 100, 100 and 50.
    /// </summary>
    const int ImagesBatchSize = 100;
    
    private readonly IPenetrationImageRepository imagesRepository;
    private readonly IProjectDetailsRepository projectDetailsRepository;
    private readonly IFileService fileService;
    private readonly IBackgroundTaskService backgroundModeService;
    private readonly ISyncMachineService syncMachineService;
    private readonly IConnection connection;
    private readonly INotificationQueue notificationQueue;
    private readonly IMvxLog log;

    /// <summary>
    /// Serializes StartDownloadImages so two callers cannot both see syncTask as null and start two
    /// loops.
    /// </summary>
    private readonly SemaphoreSlim semaphoreDownload = new SemaphoreSlim(1, 1);
    /// <summary>
    /// Makes each connection change finish its start or cancel before the next change is handled.
    /// </summary>
    private readonly SemaphoreSlim semaphoreChangeConnection = new SemaphoreSlim(1, 1);

    /// <summary>
    /// Non-null while a download loop is recorded as running; StartDownloadImages starts no new
    /// loop while it is set.
    /// </summary>
    private Task syncTask;
    private CancellationTokenSource cancellationTokenSource;
    private readonly ConcurrentQueue<ProjectForDownloadImages> downloadQueue = new ConcurrentQueue<ProjectForDownloadImages>();
    /// <summary>
    /// Guards the cancel-and-clear in CancelDownloadImages against the loop's dequeue and its reset
    /// of syncTask.
    /// </summary>
    private object keyLock = new object();

    public DownloadImageService(IPenetrationImageRepository imagesRepository,
        IProjectDetailsRepository projectDetailsRepository,
        IFileService fileService,
        IBackgroundTaskService backgroundModeService,
        ISyncMachineService syncMachineService,
        IConnection connection,
        INotificationQueue notificationQueue,
        IMvxLog log
      )
    {
      this.imagesRepository = imagesRepository;
      this.fileService = fileService;
      this.backgroundModeService = backgroundModeService;
      this.syncMachineService = syncMachineService;
      this.connection = connection;
      this.notificationQueue = notificationQueue;
      this.log = log;
      this.projectDetailsRepository = projectDetailsRepository;
      this.cancellationTokenSource = new CancellationTokenSource();
      // Both a finished sync and a connection change can bring new work or require stopping, so
      // both events lead back into StartDownloadImages or CancelDownloadImages.
      this.syncMachineService.SyncFinished += this.SyncMachine_SyncFinished;
      this.connection.ConnectionChanged += this.SyncMachine_SyncRestarted;
    }

    public async Task StartDownloadImages()
    {
      await semaphoreDownload.WaitAsync();
      try
      {
        // The queue is filled even when a loop already runs, so the running loop also picks up the
        // new projects.
        await this.FillQueue().ConfigureAwait(false);

        if (syncTask != null || downloadQueue.IsEmpty || !connection.IsOnline)
        {
          return;
        }

        // A cancelled source stays cancelled, so a fresh one is needed before the new loop
        // captures its token.
        if (cancellationTokenSource.IsCancellationRequested)
        {
          cancellationTokenSource = new CancellationTokenSource();
        }

        syncTask = this.backgroundModeService.RunInBackgroundAsync(DownloadImages);
      }
      finally
      {
        semaphoreDownload.Release();
      }
    }

    public async Task CancelDownloadImages(long? projectId = null)
    {
      // A projectId that is not queued has no pending work, so nothing is cancelled.
      if (projectId.HasValue && downloadQueue.All(x => x.Id != projectId.Value))
      {
        return;
      }

      lock (keyLock)
      {
        // The running loop sees this and stops after its current project. Clearing syncTask lets
        // the StartDownloadImages call below start a new loop with a new token source.
        cancellationTokenSource.Cancel(throwOnFirstException: true);

        while (!downloadQueue.IsEmpty)
        {
          ProjectForDownloadImages project;
          downloadQueue.TryDequeue(out project);
        }

        syncTask = null;
      }

      await StartDownloadImages().ConfigureAwait(false);
    }

    private async Task FillQueue()
    {
      if (!connection.IsOnline)
      {
        return;
      }

      var projects = await this.projectDetailsRepository.GetProjectsForImagesForDownload().ConfigureAwait(false);
      // Projects the sync machine is currently synchronizing are left out, as are projects already
      // queued by id.
      var syncingProjects = await syncMachineService.GetSyncingProjects(SyncType.Synchronize);

      if (!projects.Any())
      {
        return;
      }

      foreach (var project in projects.Where(x => !syncingProjects.Contains(x.Id) && downloadQueue.All(d => d.Id != x.Id)))
      {
        downloadQueue.Enqueue(project);
      }
    }

    private async Task DownloadImages()
    {
      // The token is captured once, so this loop keeps watching the source it started with even
      // after the field is replaced.
      var token = cancellationTokenSource.Token;
      while (!token.IsCancellationRequested && downloadQueue.Any())
      {
        // Peeking rather than dequeuing keeps the project in the queue while it downloads, so
        // FillQueue does not add it again and CancelDownloadImages can still find it by id.
        if (downloadQueue.TryPeek(out var project))
        {
          try
          {
            this.log.Info($"{nameof(DownloadImageService)} started download images for {project.Id}");
            // True only when the project had images and every image ended with a non-empty Path.
            if (await GetAndSaveImages(project.Id).ConfigureAwait(false))
            {
              notificationQueue.SetInfo(InfoState.ImagesDownloadSuccess, project.Id, project.ProjectName);
              this.log.Info($"{nameof(DownloadImageService)} finished download images for {project.Id}");
            }
          }
          catch (Exception ex)
          {
            // The error is logged and the project is still dequeued below, so one failing project
            // does not stall the queue.
            this.log.Error($"{nameof(DownloadImageService)} failed download images for {project.Id}: {ex}");
          }
          finally
          {
            lock (keyLock)
            {
              // After cancellation the canceller has already emptied the queue and may have
              // refilled it, so a dequeue here could remove a newly queued project.
              if (!token.IsCancellationRequested)
              {
                downloadQueue.TryDequeue(out var result);
              }
            }
          }
        }
      }
      
      lock (keyLock)
      {
        // A cancelled loop leaves syncTask alone because the canceller has already reset it and
        // may have started a replacement loop.
        if (token.IsCancellationRequested)
        {
          return;
        }
        syncTask = null;
      }

      // Checks again for projects that were added while the queue was draining.
      await StartDownloadImages().ConfigureAwait(false);
    }

    private async Task<bool> GetAndSaveImages(long projectId)
    {
      var images = await this.imagesRepository.GetImagesForDownloadByProjectId(projectId).ConfigureAwait(false);
      if (!images.Any())
      {
        return false;
      }

      for (var i = 0; i * ImagesBatchSize < images.Count; i++)
      {
        var imagesForDownload = images.Skip(i * ImagesBatchSize).Take(ImagesBatchSize).ToList();

        // Downloads up to four images of the slice in parallel. The continuation saves the slice
        // only if that step neither faulted nor was cancelled, so a faulted slice is skipped
        // without throwing. The double await waits for the save before the next slice starts. A
        // cancelled token cancels the continuation, and awaiting it throws into DownloadImages'
        // catch.
        await (await imagesForDownload.ParallelForEachAsync(fileService.GetAndSaveImage, maxDegreeOfParallelism: 4, cancellationToken: cancellationTokenSource.Token).ContinueWith(async (task) =>
        {
          if (task.Status != TaskStatus.Canceled && task.Status != TaskStatus.Faulted)
          {
            await this.imagesRepository.UpdateRangeAsync(imagesForDownload).ConfigureAwait(false);
          }
        }, cancellationTokenSource.Token).ConfigureAwait(false)).ConfigureAwait(false);
      }
      
      // GetAndSaveImage sets Path to Location on non-connection failures, so only images whose
      // Path stayed empty make this false.
      return images.All(c => !string.IsNullOrEmpty(c.Path));
    }

    /// <summary>
    /// Going online starts downloading. Going offline cancels and clears the queue, and the restart
    /// inside CancelDownloadImages then finds the connection offline and starts nothing.
    /// </summary>
    private async void SyncMachine_SyncRestarted(object sender, EventArgs e)
    {
      await semaphoreChangeConnection.WaitAsync();
      try
      {
        if (connection.IsOnline)
        {
          await this.StartDownloadImages().ConfigureAwait(false);
          return;
        }
        await this.CancelDownloadImages().ConfigureAwait(false);
      }
      finally
      {
        semaphoreChangeConnection.Release();
      }
    }

    private async void SyncMachine_SyncFinished(object sender, SyncEventArgs eventArgs)
    {
      // Only a zero-delta download or a full synchronize can leave new images to fetch, so only
      // these trigger a start.
      if (eventArgs.SyncType == SyncType.DownLoadZeroDelta || eventArgs.SyncType == SyncType.Synchronize)
      {
        await this.StartDownloadImages().ConfigureAwait(false);
      }
    }
  }
}
