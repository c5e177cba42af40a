using System.Collections.Generic;
using System.Threading.Tasks;
using Models;

namespace Networking.Interfaces.UploadEntitiesProviders
{
    /// <summary>
    /// Represents methods to upload hierarchy values entities
    /// </summary>
    public interface IUploadHierarchyValueProvider
    {
        /// <summary>
        /// Creates hierarchy values
        /// </summary>
        /// <param name="hierarchyValueList">Hierarchy value objects to be created</param>
        /// <param name="transactionId">The transaction id of DM</param>
        Task CreateHierarchyValues(IEnumerable<HierarchyValueEntity> hierarchyValueList,
            long transactionId);
    }
}
