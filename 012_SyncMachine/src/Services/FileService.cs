/*
 * Downloads floor plans and penetration images to local storage and deletes stored files. Floor
 * plan beans are fetched four at a time; each file is saved with its dimensions and, for .mbtiles
 * files, tile metadata. The entities, carrying their new Paths, are then written back through
 * syncMachineRepository. GetAndSaveImage handles one image at a time for DownloadImageService.
 * Network failures surface as NoConnectionException, while other non-IO failures are logged and
 * leave the entity with a fallback Path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Dasync.Collections;
using CrossCutting.Exceptions;
using CrossCutting.Services;
using DataAccess.Database.Repositories;
using DataAccess.Interfaces;
using Elteza.Metrics.Common;
using Models;
using Models.Synchronization;
using MvvmCross.Logging;
using Networking.Exceptions;
using Networking.Interfaces;
using SyncMachine.Interfaces;

namespace SyncMachine.Services
{
  public class FileService : IFileService
  {
    private readonly ISyncMachineProvider syncMachineProvider;
    private readonly ISyncMachineRepository syncMachineRepository;
    private readonly ILocalStorageProvider localStorageProvider;
    private readonly IRepository<PenetrationImageEntity> imagesRepository;
    private readonly IRepository<FloorPlanEntity> floorPlansRepository;
    private readonly IRepository<FloorPlanMetaDataEntity> floorPlanMetaDataRepository;
    private readonly IMvxLog logger;
    private readonly IMetrics metrics;

    public FileService(ISyncMachineProvider syncMachineProvider,
        ISyncMachineRepository syncMachineRepository,
        ILocalStorageProvider localStorageProvider,
        IRepository<PenetrationImageEntity> imagesRepository,
        IRepository<FloorPlanEntity> floorPlansRepository,
        IMvxLog logger,
        IRepository<FloorPlanMetaDataEntity> floorPlanMetaDataRepository,
        IMetrics metrics
      )
    {
      this.syncMachineProvider = syncMachineProvider;
      this.syncMachineRepository = syncMachineRepository;
      this.localStorageProvider = localStorageProvider;
      this.imagesRepository = imagesRepository;
      this.floorPlansRepository = floorPlansRepository;
      this.logger = logger;
      this.floorPlanMetaDataRepository = floorPlanMetaDataRepository;
      this.metrics = metrics;
    }

    public async Task LoadFloorPlans(Bean<FloorPlanEntity> floorPlanBean)
    {
      try
      {
        if (floorPlanBean?.Created != null)
        {
          // Each entity's Path is set by GetAndSaveFloorPlan before UpdateRange persists the list.
          // A floor plan that failed gets a null Path but is saved anyway.
          await floorPlanBean.Created.ParallelForEachAsync(GetAndSaveFloorPlan, maxDegreeOfParallelism: 4).ConfigureAwait(false);
          await this.syncMachineRepository.UpdateRange(floorPlanBean.Created).ConfigureAwait(false);
        }

        if (floorPlanBean?.Updated != null)
        {
          await floorPlanBean.Updated.ParallelForEachAsync(GetAndSaveFloorPlan, maxDegreeOfParallelism: 4).ConfigureAwait(false);
          await this.syncMachineRepository.UpdateRange(floorPlanBean.Updated).ConfigureAwait(false);
        }
      }
      catch (ParallelForEachException exception) when (exception.InnerExceptions.Any(innerException => innerException is NoConnectionException))
      {
        // When any parallel worker failed for lack of connection, the aggregate is rethrown as one
        // NoConnectionException. Aggregates without such an inner exception propagate unchanged.
        throw new NoConnectionException(exception.Message, exception);
      }
    }

    public async Task SaveImagesBean(Bean<PenetrationImageEntity> imageBean)
    {
      try
      {
        if (imageBean?.Created != null)
        {
          // Only persists the image entities; no file is downloaded here.
          await this.syncMachineRepository.UpdateRange(imageBean.Created).ConfigureAwait(false);
        }

        if (imageBean?.Updated != null)
        {
          await this.syncMachineRepository.UpdateRange(imageBean.Updated).ConfigureAwait(false);
        }
      }
      catch (ParallelForEachException exception) when (exception.InnerExceptions.Any(innerException => innerException is NoConnectionException))
      {
        throw new NoConnectionException(exception.Message, exception);
      }
    }

    public async Task DeleteImagesAsync(IEnumerable<PenetrationImageEntity> imagesEntities)
    {
      foreach (var image in imagesEntities)
      {
        // The local Path comes from the stored row, not from the passed entity. An id with no
        // stored row is skipped, and a null Id throws on .Value.
        var imageEntity = await imagesRepository.GetByIdAsync(image.Id.Value);
        if (imageEntity != null)
        {
          this.localStorageProvider.DeleteFile(imageEntity.Path);
        }
      }
    }

    public async Task DeleteFloorPlans(IEnumerable<FloorPlanEntity> floorPlanEntities)
    {
      foreach (var floorPlanEntity in floorPlanEntities)
      {
        var floorPlan = await floorPlansRepository.GetByIdAsync(floorPlanEntity.Id.Value);
        if (floorPlan != null)
        {
          this.localStorageProvider.DeleteFile(floorPlan.Path);
        }
      }
    }

    public void DeleteAllFiles()
    {
      this.localStorageProvider.DeleteAllFilesAndFolders();
    }

    public void DeleteAllFilesInFolder(string folder)
    {
      var folderPath = this.localStorageProvider.GetFullPath(folder);
      // A missing folder makes this a no-op.
      if (Directory.Exists(folderPath))
      {
        this.localStorageProvider.DeleteAllFilesInFolder(folderPath);
      }
    }

    public async Task GetAndSaveImage(PenetrationImageEntity imageEntity)
    {
      try
      {
        // A file already on disk for this Location and project is reused instead of downloaded
        // again.
        var existingPath = localStorageProvider.GetPathIfExist(imageEntity.Location, imageEntity.ProjectId);
        if (!string.IsNullOrEmpty(existingPath))
        {
          imageEntity.Path = existingPath;
        }

        // Path may already point to a file from an earlier run, in which case there is nothing to
        // fetch.
        if (File.Exists(imageEntity.Path))
        {
          return;
        }

        // The request goes through RetryService. The Content-Type media type is passed to
        // SaveFileAsync, and the response and stream are disposed once the file is written.
        using (var imageResponse = await RetryService.RetryRequestException(() => this.syncMachineProvider.GetImage(imageEntity.Id.Value)))
        using (var imageStream = await imageResponse.ReadAsStreamAsync().ConfigureAwait(false))
        {
          imageEntity.Path = await localStorageProvider.SaveFileAsync(imageEntity.Location, imageResponse.Headers.ContentType.MediaType, imageEntity.ProjectId,
            imageStream).ConfigureAwait(false);
        }
      }
      catch (WebException webEx)
      {
        // Turns transport failures into NoConnectionException, which DownloadImageService catches
        // per project.
        throw new NoConnectionException(webEx.Message, webEx);
      }
      catch (Exception ex) when (!(ex is NoConnectionException) && !(ex is IOException))
      {
        this.logger.ErrorException($"{nameof(FileService)} Image saving failed {imageEntity.Id} ", ex);
        // Setting Path to the non-empty Location makes DownloadImageService count this image as
        // done. An IOException is not caught here and propagates instead.
        imageEntity.Path = imageEntity.Location;
      }
    }

    private async Task GetAndSaveFloorPlan(FloorPlanEntity floorPlanEntity)
    {
      try
      {
        // Unlike images, an existing local floor plan is deleted so that it is always replaced by
        // a fresh download.
        var existingPath = localStorageProvider.GetPathIfExist(floorPlanEntity.Location, floorPlanEntity.ProjectId);
        if (!string.IsNullOrEmpty(existingPath))
        {
          this.localStorageProvider.DeleteFile(existingPath);
        }

        // A missing Id becomes 0.
        var floorPlanId = floorPlanEntity.Id.GetValueOrDefault();
        using (var floorPlanResponse = await GetFloorPlanResponse(floorPlanId).ConfigureAwait(false))
        using (var floorPlanStream = await floorPlanResponse.ReadAsStreamAsync().ConfigureAwait(false))
        {
          floorPlanEntity.Path = await localStorageProvider.SaveFileAsync(floorPlanEntity.Location, floorPlanResponse.Headers.ContentType.MediaType, floorPlanEntity.ProjectId,
              floorPlanStream).ConfigureAwait(false);
        }

        // A failure here or in the metadata step lands in the catch and nulls Path, even though
        // the file itself was saved.
        await FillFloorPlanDimension(floorPlanEntity).ConfigureAwait(false);

        // Depends on the extension SaveFileAsync chose; only tile files get zoom and extent
        // metadata.
        if (floorPlanEntity.Path.EndsWith(".mbtiles"))
        {
          await this.SaveFloorPlanMetaData(floorPlanId).ConfigureAwait(false);
        }
      }
      catch (WebException webEx)
      {
        throw new NoConnectionException(webEx.Message, webEx);
      }
      catch (Exception ex) when (!(ex is NoConnectionException) && !(ex is IOException))
      {
        this.metrics.TrackError("Error Saving FloorPlan", null, ex);
        this.logger.ErrorException($"{nameof(FileService)} Floor plan saving failed {floorPlanEntity.Id} ", ex);
        floorPlanEntity.Path = null;
      }
    }

    private async Task FillFloorPlanDimension(FloorPlanEntity floorPlanEntity)
    {
      var dimension = await this.syncMachineProvider.GetFloorPlanDimension(floorPlanEntity.Id.GetValueOrDefault()).ConfigureAwait(false);
      floorPlanEntity.Height = dimension.Height;
      floorPlanEntity.Width = dimension.Width;
      floorPlanEntity.Rotation = dimension.Rotation;
      floorPlanEntity.LowerLeftX = dimension.LowerLeftX;
      floorPlanEntity.LowerLeftY = dimension.LowerLeftY;
    }

    private async Task SaveFloorPlanMetaData(long floorPlanId)
    {
      var floorPlanMetaData = await this.syncMachineProvider.GetFloorPlanMetaData(floorPlanId).ConfigureAwait(false);
      // An existing row for this floor plan is updated field by field and keeps its own identity;
      // otherwise the fetched object is stored as new.
      var existingMetaData = await floorPlanMetaDataRepository.GetAsync(x => x.FloorPlanId == floorPlanId).ConfigureAwait(false);

      if (existingMetaData == null)
      {
        existingMetaData = floorPlanMetaData;
      }
      else
      {
        existingMetaData.MaxZoom = floorPlanMetaData.MaxZoom;
        existingMetaData.MinZoom = floorPlanMetaData.MinZoom;
        existingMetaData.Format = floorPlanMetaData.Format;
        existingMetaData.MaxX = floorPlanMetaData.MaxX;
        existingMetaData.MaxY = floorPlanMetaData.MaxY;
      }
      
      await floorPlanMetaDataRepository.AddOrUpdateAsync(existingMetaData).ConfigureAwait(false);
    }

    private async Task<HttpContent> GetFloorPlanResponse(long floorPlanId)
    {
      try
      {
        // Tries the tiles endpoint first. On RequestException it logs and falls back to the plain
        // floor plan, and a failure of that fallback propagates.
        return await this.syncMachineProvider.GetTilesFloorPlan(floorPlanId).ConfigureAwait(false);
      }
      catch (RequestException ex)
      {
        this.metrics.TrackError("Error Downloading Mbtiles FloorPlan", null, ex);
        this.logger.ErrorException($"{nameof(FileService)} Get Tiles Floor plan response failed {floorPlanId} ", ex);
        return await this.syncMachineProvider.GetFloorPlan(floorPlanId).ConfigureAwait(false);
      }
    }

    /// <summary>
    /// Clears the "temp" folder under local storage, if it exists.
    /// </summary>
    public void DeleteTempFiles() => this.DeleteAllFilesInFolder("temp");
  }
}
