using System.Collections.Generic;
using System.Threading.Tasks;
using Models;

namespace Networking.Interfaces.UploadEntitiesProviders
{
    /// <summary>
    /// Represents methods to upload penetration attribute entities
    /// </summary>
    public interface IUploadPenetrationAttributeProvider
    {
        /// <summary>
        /// Creates penetration attribute
        /// </summary>
        /// <param name="penetrationAttributeList">Penetration attribute objects to be created</param>
        /// <param name="transactionId">The transaction id of DM</param>
        Task CreatePenetrationAttributes(
            IEnumerable<PenetrationAttributeEntity> penetrationAttributeList, long transactionId);

        /// <summary>
        /// Updates penetration attribute
        /// </summary>
        /// <param name="penetrationAttributeList">Penetration attribute objects to be updated</param>
        /// <param name="transactionId">The transaction id of DM</param>
        Task UpdatePenetrationAttributes(
            IEnumerable<PenetrationAttributeEntity> penetrationAttributeList, long transactionId);
    }
}
