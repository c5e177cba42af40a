/*
 * Sends lists of penetrations to the remote service to be created or updated under a transaction
 * id. Both methods hand a delegate calling the inherited QuasadexDmHttpProvider to the inherited
 * ExecuteHttpCall. The delegate carries the inherited cancellation token, and the task is returned
 * unawaited to the caller.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CrossCutting.Interfaces;
using Models;
using Networking.Interfaces;
using Networking.Interfaces.UploadEntitiesProviders;

namespace Networking.Providers.UploadEntitiesProviders
{
    public class UploadPenetrationProvider : QuasadexDmProvider, IUploadPenetrationProvider
    {
        public UploadPenetrationProvider(ILoginProvider loginProvider, IConnection connection)
            : base(loginProvider, connection)
        {
        }

        /// <summary>
        /// The HTTP method receives transactionId first, the opposite of this method's parameter
        /// order.
        /// </summary>
        public Task CreatePenetrations(IEnumerable<PenetrationEntity> penetrationsList, long transactionId)
        {
            return ExecuteHttpCall(() =>
                                       QuasadexDmHttpProvider.CreatePenetrations(transactionId,
                                                                            penetrationsList,
                                                                            cancellationTokenSource.Token));
        }

        /// <summary>
        /// The delegate captures the list, so the list is read only when ExecuteHttpCall invokes
        /// it.
        /// </summary>
        public Task UpdatePenetrations(IEnumerable<PenetrationEntity> penetrationsList, long transactionId)
        {
            return ExecuteHttpCall(() =>
                                       QuasadexDmHttpProvider.UpdatePenetrations(transactionId,
                                                                            penetrationsList,
                                                                            cancellationTokenSource.Token));
        }
    }
}
