/*
 * Uploads audit hierarchy and penetration lists into the server transaction given by
 * transactionId. Each upload goes through ExecuteHttpCall, so a 401 with stored credentials leads
 * to one relogin and a repeat.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CrossCutting.Interfaces;
using Models.Audit;
using Networking.Interfaces;
using Networking.Interfaces.UploadEntitiesProviders;

namespace Networking.Providers.UploadEntitiesProviders
{
    public class UploadAuditProvider : QuasadexDmProvider, IUploadAuditProvider
    {
		public UploadAuditProvider(ILoginProvider loginProvider, IConnection connection)
			: base(loginProvider, connection)
        {
        }

        public Task CreateHierarchiesAudit(IEnumerable<AuditHierarchyEntity> auditHierarchiesList, long transactionId)
        {
           
            // The lambda captures the list, so a repeat after relogin sends the same enumerable
            // again. An enumerable that yields different items on each pass would send different
            // data.
            return ExecuteHttpCall(() => 
				QuasadexDmHttpProvider.CreateHierarchiesAudit(transactionId, auditHierarchiesList, cancellationTokenSource.Token));
        }

        public Task CreatePenetrationsAudit(IEnumerable<AuditPenetrationEntity> auditPenetrationsList, long transactionId)
        {
            return ExecuteHttpCall(() =>
				QuasadexDmHttpProvider.CreatePenetrationsAudit(transactionId, auditPenetrationsList, cancellationTokenSource.Token));
        }
    }
}
