using System.Collections.Generic;
using System.Threading.Tasks;
using Models.Audit;

namespace Networking.Interfaces.UploadEntitiesProviders
{
    /// <summary>
    /// Upload Audits provider
    /// </summary>
    public interface IUploadAuditProvider
    {
        /// <summary>
        /// Creates hierarchies audit information
        /// </summary>
        /// <param name="auditHierarchiesList">Audit hierarchies list to be created</param>
        /// <param name="transactionId">The transaction id</param>
        Task CreateHierarchiesAudit(IEnumerable<AuditHierarchyEntity> auditHierarchiesList,
                                    long transactionId);

        /// <summary>
        /// Creates penetrations audit information
        /// </summary>
        /// <param name="auditPenetrationsList">Audit penetrations list to be created</param>
        /// <param name="transactionId">The transaction id</param>
        Task CreatePenetrationsAudit(IEnumerable<AuditPenetrationEntity> auditPenetrationsList,
            long transactionId);
    }
}
