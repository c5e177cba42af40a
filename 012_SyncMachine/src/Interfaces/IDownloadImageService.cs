/*
 * Starts image downloading and cancels it for a project id that may be null.
 */
using System.Threading.Tasks;
using Models;

namespace SyncMachine.Interfaces
{
    public interface IDownloadImageService
    {
        Task StartDownloadImages();
        Task CancelDownloadImages(long? projectId);
    }
}
