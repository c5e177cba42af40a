using System.Collections.Generic;
using System.Threading.Tasks;
using Models;

namespace Networking.Interfaces.UploadEntitiesProviders
{
    /// <summary>
    /// Represents methods to upload additional penetration product entities
    /// </summary>
    public interface IUploadPenetrationProductProvider
    {
        /// <summary>
        /// Creates penetration additional products
        /// </summary>
        /// <param name="penetrationProductList">Penetration additional product objects to be created</param>
        /// <param name="transactionId">The transaction id of DM</param>
        Task CreatePenetrationProducts(
            IEnumerable<PenetrationProductEntity> penetrationProductList, long transactionId);

        /// <summary>
        /// Deletes penetration additional products
        /// </summary>
        /// <param name="penetrationProductList">Penetration additional product objects to be deleted</param>
        /// <param name="transactionId">The transaction id of DM</param>
        Task DeletePenetrationProducts(
            IEnumerable<PenetrationProductEntity> penetrationProductList, long transactionId);
    }
}
