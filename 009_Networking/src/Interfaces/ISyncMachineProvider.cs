using System.Net.Http;
using System.Threading.Tasks;
using Models;
using Models.Synchronization;

namespace Networking.Interfaces
{
    /// <summary>
    /// Provider for the syncmachine
    /// </summary>
    public interface ISyncMachineProvider
    {
        /// <summary>
        /// Get the delta project
        /// </summary>
        /// <param name="projectId">Project id</param>
        /// <param name="version">The old version</param>
        /// <returns>A list of beans from the delta</returns>
        Task<BeansContainer> GetProjectDeltaAsync(long projectId, long version);

        /// <summary>
        /// Get the image as http content
        /// </summary>
        /// <param name="imageId">The id of the image to download</param>
        /// <returns>Http content with the image</returns>
        Task<HttpContent> GetImage(long imageId);

        /// <summary>
        /// Get the floorplanimage as http content
        /// </summary>
        /// <param name="floorPlanId">The id of the floor plant</param>
        /// <returns>Http content with the image</returns>
        Task<HttpContent> GetFloorPlan(long floorPlanId);

        /// <summary>
        /// Get the floorplanimage as http content
        /// </summary>
        /// <param name="floorPlanId">The id of the floor plant</param>
        /// <returns>Http content with the image</returns>
        Task<HttpContent> GetTilesFloorPlan(long floorPlanId);

        /// <summary>
        /// Gets the floor plan dimension
        /// </summary>
        /// <param name="floorPlanId">The id of the floor plan</param>
        /// <returns>A dimension object</returns>
        Task<Dimension> GetFloorPlanDimension(long floorPlanId);

        /// <summary>
        /// Gets the metadata of the falllback image from web service
        /// </summary>
        /// <param name="floorPlanId">The id of the floor plan</param>
        /// <returns>This contains the tiles size and max row and col</returns>
        Task<FloorPlanMetaDataEntity> GetFloorPlanMetaData(long floorPlanId);
    }
}
