/*
 * Sends lists of penetration attributes to the remote service to be created or updated under a
 * transaction id. Both methods wrap a call on the inherited QuasadexDmHttpProvider in a delegate
 * and pass it to the inherited ExecuteHttpCall. They return that task without awaiting it, so any
 * failure surfaces to whoever awaits the result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CrossCutting.Interfaces;
using Models;
using Networking.Interfaces;
using Networking.Interfaces.UploadEntitiesProviders;

namespace Networking.Providers.UploadEntitiesProviders
{
    public class UploadPenetrationAttributeProvider : QuasadexDmProvider, IUploadPenetrationAttributeProvider
    {
        public UploadPenetrationAttributeProvider(ILoginProvider loginProvider, IConnection connection)
            : base(loginProvider, connection)
        {
        }

        /// <summary>
        /// The HTTP method takes transactionId first, the reverse of this signature's order. The
        /// list is handed over as given and is not enumerated here.
        /// </summary>
        public Task CreatePenetrationAttributes(IEnumerable<PenetrationAttributeEntity> penetrationAttributeList, long transactionId)
        {
            return ExecuteHttpCall(() =>
                                       QuasadexDmHttpProvider.CreatePenetrationAttributes(transactionId,
                                                                                     penetrationAttributeList,
                                                                                     cancellationTokenSource.Token));
        }

        /// <summary>
        /// The cancellation token is read when ExecuteHttpCall runs the delegate, not when this
        /// method is called.
        /// </summary>
        public Task UpdatePenetrationAttributes(IEnumerable<PenetrationAttributeEntity> penetrationAttributeList, long transactionId)
        {
            return ExecuteHttpCall(() =>
                                       QuasadexDmHttpProvider.UpdatePenetrationAttributes(transactionId,
                                                                                     penetrationAttributeList,
                                                                                     cancellationTokenSource.Token));
        }
    }
}
