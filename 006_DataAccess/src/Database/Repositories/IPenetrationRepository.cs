/*
 * Extends the generic repository for penetrations with project-level lookups. These include info
 * lists filtered by category ids and an optional hierarchy, and fetch or existence checks by
 * numeric id together with a local string id. Searches by QR code, label or DMC batch, article and
 * serial are covered, as are conflicts found against a supplied list of penetrations. Markers for
 * a floor plan can be filtered by hierarchy, active categories and an optional penetration id.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq.Expressions;
using Models;
using Models.Helpers;
using Models.Service;

namespace DataAccess.Database.Repositories
{
    public interface IPenetrationRepository : IRepository<PenetrationEntity>
    {
        Task<List<PenetrationInfo>> GetPenetrationInfoList(long projectId, List<long> categoriesIds, long? hierarchyId);
        Task<PenetrationEntity> GetPenetrationFullById(long id, string penetrationLocalId);
        Task<bool> IsPenetrationExist(long id, string penetrationLocalId);
        Task<List<PenetrationEntity>> GetPenetrationsByQrCode(long projectId, long categoryId, string qrCode);
        Task<List<PenetrationEntity>> GePenetrationsByLabel(string penetrationLabel, long projectId, long categoryId);
        Task<List<PenetrationEntity>> GetConflictPenetrations(List<PenetrationEntity> penetrationsList, long projectId, long categoryId);
        Task<DmcValidationInfo> GetPenetrationByDmc(string batch, string article, string serial, long projectId);
        Task<List<Marker>> GetAllMarkers(long floorPlanId, long? hierarchyId, List<long> activeCategoriesIds, long? penetrationId = null);
    }
}
