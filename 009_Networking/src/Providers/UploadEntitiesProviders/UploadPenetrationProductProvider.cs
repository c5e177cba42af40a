/*
 * Sends lists of penetration products to the remote service to be created or deleted under a
 * transaction id. Each method wraps a call on the inherited QuasadexDmHttpProvider in a delegate
 * for the inherited ExecuteHttpCall. That delegate uses the token of the inherited
 * cancellationTokenSource, and the resulting task is returned without being awaited.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CrossCutting.Interfaces;
using Models;
using Networking.Interfaces;
using Networking.Interfaces.UploadEntitiesProviders;

namespace Networking.Providers.UploadEntitiesProviders
{
    public class UploadPenetrationProductProvider : QuasadexDmProvider, IUploadPenetrationProductProvider
    {
        public UploadPenetrationProductProvider(ILoginProvider loginProvider, IConnection connection)
            : base(loginProvider, connection)
        {
        }

        /// <summary>
        /// The arguments are reordered for the HTTP method, which takes transactionId first.
        /// </summary>
        public Task CreatePenetrationProducts(IEnumerable<PenetrationProductEntity> penetrationProductList, long transactionId)
        {
            return ExecuteHttpCall(() =>
                                       QuasadexDmHttpProvider.CreatePenetrationProducts(transactionId,
                                                                                   penetrationProductList,
                                                                                   cancellationTokenSource.Token));
        }

        /// <summary>
        /// Deletion also sends whole entities rather than ids. The delegate builds the call only
        /// when ExecuteHttpCall invokes it.
        /// </summary>
        public Task DeletePenetrationProducts(IEnumerable<PenetrationProductEntity> penetrationProductList, long transactionId)
        {
            return ExecuteHttpCall(() =>
                                       QuasadexDmHttpProvider.DeletePenetrationProducts(transactionId,
                                                                                   penetrationProductList,
                                                                                   cancellationTokenSource.Token));
        }
    }
}
