using System.Collections.Generic;
using System.Threading.Tasks;
using Models;

namespace Networking.Interfaces.UploadEntitiesProviders
{
    /// <summary>
    /// Represents methods to upload penetration entities
    /// </summary>
    public interface IUploadPenetrationProvider
    {
        /// <summary>
        /// Provider for creating a batch of penetrations objects
        /// </summary>
        /// <param name="penetrationsList">The batch of penetrations</param>
        /// <param name="transactionId">The transaction id</param>
        Task CreatePenetrations(
            IEnumerable<PenetrationEntity> penetrationsList, long transactionId);

        /// <summary>
        /// Provider for updating a batch of penetrations objects
        /// </summary>
        /// <param name="penetrationsList">The batch of penetrations</param>
        /// <param name="transactionId">The transaction id</param>
        Task UpdatePenetrations(
            IEnumerable<PenetrationEntity> penetrationsList, long transactionId);
    }
}
