/*
 * Extends the generic repository for penetration products with unsynced checks and listings per
 * project, listing by project and category, and removal by project with an optional category.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Models;

namespace DataAccess.Database.Repositories
{
    public interface IPenetrationProductRepository : IRepository<PenetrationProductEntity>
    {
        Task<bool> AnyUnsynced(long projectId);

        Task<List<PenetrationProductEntity>> GetUnsynced(long projectId);

        Task<List<PenetrationProductEntity>> GetAll(long projectId, long categoryId);

        Task Remove(long projectId, long? categoryId = null);
    }
}
