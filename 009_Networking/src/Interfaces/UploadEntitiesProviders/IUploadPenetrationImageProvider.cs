using System.Threading.Tasks;
using Models.Service;

namespace Networking.Interfaces.UploadEntitiesProviders
{
    /// <summary>
    /// Provider for the uploading of penetration images
    /// </summary>
    public interface IUploadPenetrationImageProvider
    {
        /// <summary>
        /// Create a new image with the given details
        /// </summary>
        /// <param name="transactionId">The transaction id</param>
        /// <param name="parameter">The create image parameter</param>
        /// <returns>Task</returns>
        Task CreatePenetrationImage(long transactionId, CreateImageParameter parameter);
    }
}
