/*
 * Lets the user pick a photo from the device gallery and returns its file path, or an empty string
 * when picking is unsupported, cancelled or hits an IOException. Calls run one at a time behind a
 * semaphore and go through RetryService, whose reset callback swaps in a new IMedia from
 * IResetMediaService. Every picked MediaFile is kept in a list and disposed together when the
 * service is disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using CrossCutting.Enums;
using CrossCutting.Interfaces;
using MvvmCross.Logging;
using Plugin.Media.Abstractions;

namespace CrossCutting.Services
{
    public class DevicePhotoService : IDevicePhotoService, IDisposable
    {
        /// <summary>
        /// Holds every picked file until Dispose(true); nothing removes entries earlier.
        /// </summary>
        private readonly List<MediaFile> mediaFiles;
        private readonly IResetMediaService resetMediaService;
        private readonly INotificationQueue notificationQueue;
        private readonly IMvxLog log;
        /// <summary>
        /// A count of 1 lets only one pick run at a time; concurrent callers wait in
        /// RetryExecution.
        /// </summary>
        private readonly SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Not readonly because the reset callback in RetryExecution replaces it.
        /// </summary>
        private IMedia media;

        /// <summary>
        /// Used with PhotoSize.MaxWidthHeight to limit the picked image's width and height to 5000.
        /// </summary>
        private readonly int maxWidthHeight = 5000;
        private readonly PhotoSize photoSize = PhotoSize.MaxWidthHeight;

        public DevicePhotoService(IMedia media, IResetMediaService resetMediaService, INotificationQueue notificationQueue, IMvxLog log)
        {
            this.media = media;
            this.resetMediaService = resetMediaService;
            this.notificationQueue = notificationQueue;
            this.log = log;

            mediaFiles = new List<MediaFile>();
        }

        ~DevicePhotoService()
        {
            // Passes false, so the tracked MediaFiles are not touched during finalization.
            Dispose(false);
        }

        public async Task<string> PickPhotoAsync()
        => await RetryExecution(PickPhotoPath).ConfigureAwait(false);

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var file in mediaFiles)
                {
                    file?.Dispose();
                }
            }
        }

        private string GetPathFromFileAndAddToTempList(MediaFile file)
        {
            var path = string.Empty;

            // A null file, as the plugin returns when the user cancels, yields an empty path and
            // nothing is tracked.
            if (file != null)
            {
                mediaFiles.Add(file);
                path = file.Path;
            }

            return path;
        }

        private async Task<string> PickPhotoPath()
        {
            var path = string.Empty;

            if (media.IsPickPhotoSupported)
            {
                // Metadata is dropped and the image is rotated to its orientation before the path
                // is returned.
                var file = await media.PickPhotoAsync(new PickMediaOptions
                {
                    PhotoSize = photoSize,
                    MaxWidthHeight = maxWidthHeight,
                    SaveMetaData = false,
                    RotateImage = true,
                }).ConfigureAwait(false);

                path = GetPathFromFileAndAddToTempList(file);
            }

            return path;
        }

        private async Task<string> RetryExecution(Func<Task<string>> action)
        {
            // The wait comes before the try block, so the finally block releases only a semaphore
            // that was actually acquired.
            await semaphoreSlim.WaitAsync();
            string path = string.Empty;

            try
            {
                // On an InvalidOperationException path, the callback replaces media, so later
                // picks use the new instance.
                path = await RetryService.RetryInvalidOperationException(action, () =>
                {
                    media = resetMediaService.ResetMedia();
                }).ConfigureAwait(false);
            }
            catch (IOException ex)
            {
                // An IOException is taken to mean low disk space: it is logged, NotEnoughSpace is
                // posted, and the empty path is returned. Other exceptions propagate after the
                // semaphore is released.
                log.ErrorException($"DevicePhotoService Possible problem with disk spaсe during taking photo", ex);
                notificationQueue.SetError(ErrorState.NotEnoughSpace);
            }
            finally
            {
                semaphoreSlim.Release();
            }

            return path;
        }
    }
}
