/*
 * Extends the generic repository for penetration images with list queries by project and optional
 * category, by a single penetration id, and for download by project id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Models;

namespace DataAccess.Database.Repositories
{
    public interface IPenetrationImageRepository : IRepository<PenetrationImageEntity>
    {
        Task<List<PenetrationImageEntity>> GetAllAsync(long projectId, long? categoryId = null);

        Task<List<PenetrationImageEntity>> GetAllByPenetrationIdAsync(long penetrationId);

        Task<List<PenetrationImageEntity>> GetImagesForDownloadByProjectId(long projectId);
    }
}
