/*
 * Uploads hierarchy values into the server transaction given by transactionId. The upload goes
 * through ExecuteHttpCall, so a 401 with stored credentials triggers one relogin, after which the
 * same list is sent again.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CrossCutting.Interfaces;
using Models;
using Networking.Interfaces;
using Networking.Interfaces.UploadEntitiesProviders;

namespace Networking.Providers.UploadEntitiesProviders
{
    public class UploadHierarchyValueProvider : QuasadexDmProvider, IUploadHierarchyValueProvider
	{
        public UploadHierarchyValueProvider(ILoginProvider loginProvider, IConnection connection)
			: base(loginProvider, connection)
        {
        }

		public Task CreateHierarchyValues(IEnumerable<HierarchyValueEntity> hierarchyValueList, long transactionId)
		{
			return ExecuteHttpCall(() => 
				QuasadexDmHttpProvider.CreateHierarchyValues(transactionId, hierarchyValueList, cancellationTokenSource.Token));
		}
	}
}
