/*
 * Uploads one penetration image from local storage as a multipart part tied to a transaction id.
 * The stored ImagePath is resolved to a full path by the injected local storage provider and
 * opened for reading. The stream is wrapped in a Refit StreamPart, with ImageLocation as the file
 * name and ImageMimeType as the content type, and sent through the inherited ExecuteHttpCall.
 */
using System.IO;
using System.Threading.Tasks;
using CrossCutting.Interfaces;
using DataAccess.Interfaces;
using Models.Service;
using Networking.Interfaces;
using Networking.Interfaces.UploadEntitiesProviders;
using Refit;

namespace Networking.Providers.UploadEntitiesProviders
{
    public class UploadPenetrationImageProvider : QuasadexDmProvider, IUploadPenetrationImageProvider
    {
        private readonly ILocalStorageProvider localStorageProvider;

        public UploadPenetrationImageProvider(ILoginProvider loginProvider, ILocalStorageProvider localStorageProvider, IConnection connection)
            : base(loginProvider, connection)
        {
            this.localStorageProvider = localStorageProvider;
        }

        public async Task CreatePenetrationImage(long transactionId, CreateImageParameter parameter)
        {
            // File.OpenRead throws before any HTTP call if the file is missing. The using block
            // keeps the stream open until the awaited upload completes and disposes it afterwards,
            // even on failure.
            using (var stream = File.OpenRead(localStorageProvider.GetFullPath(parameter.ImagePath)))
            {
                var streamPart = new StreamPart(stream, parameter.ImageLocation, parameter.ImageMimeType);

                // ConfigureAwait(false) lets the stream be disposed off the caller's
                // synchronization context.
                await ExecuteHttpCall(() => QuasadexDmHttpProvider.CreatePenetrationImage(transactionId, parameter.PenetrationId, streamPart, parameter.ImageCategory, parameter.ImageApplyOrder, cancellationTokenSource.Token)).ConfigureAwait(false);
            }
        }
    }
}
