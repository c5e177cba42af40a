/*
 * Downloads floor plans, their tiles, dimensions and metadata, images and project deltas from the
 * QuasadexDm service. Each download goes through ExecuteHttpCall, so a 401 with stored credentials
 * leads to one relogin and a repeat.
 */
using Networking.Interfaces;
using System.Net.Http;
using System.Threading.Tasks;
using CrossCutting.Interfaces;
using Models;
using Models.Synchronization;

namespace Networking.Providers
{
    public class SyncMachineProvider : QuasadexDmProvider, ISyncMachineProvider
	{
        public SyncMachineProvider(ILoginProvider loginProvider, IConnection connection)
			: base(loginProvider, connection)
        {
        }

		public Task<HttpContent> GetFloorPlan(long floorPlanId)
		{
			// The raw HttpContent is returned as is, and reading and disposing it is left to the
			// caller.
			return ExecuteHttpCall(() => QuasadexDmHttpProvider.GetFloorPlan(floorPlanId, cancellationTokenSource.Token));
		}

		public Task<HttpContent> GetTilesFloorPlan(long floorPlanId)
		{
			return ExecuteHttpCall(() => QuasadexDmHttpProvider.GetTilesFloorPlan(floorPlanId, cancellationTokenSource.Token));
		}

		public Task<Dimension> GetFloorPlanDimension(long floorPlanId)
		{
			// No token is passed here or in GetFloorPlanMetaData, so connection changes do not
			// cancel these two requests.
			return ExecuteHttpCall(() => QuasadexDmHttpProvider.GetFloorPlanDimension(floorPlanId));
		}

		public Task<FloorPlanMetaDataEntity> GetFloorPlanMetaData(long floorPlanId)
		{
			return ExecuteHttpCall(() => QuasadexDmHttpProvider.GetFloorPlanMetaData(floorPlanId));
		}

        public Task<HttpContent> GetImage(long imageId)
        {
            return ExecuteHttpCall(() => QuasadexDmHttpProvider.GetImage(imageId, cancellationTokenSource.Token));
        }

        public Task<BeansContainer> GetProjectDeltaAsync(long projectId, long version)
        {
            return ExecuteHttpCall(() => QuasadexDmHttpProvider.GetProjectDelta(projectId, version, cancellationTokenSource.Token));
        }
    }
}
