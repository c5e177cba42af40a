/*
 * Extends the generic repository for hierarchy values with a query returning hierarchy info with
 * item counts under an optional parent id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Models;

namespace DataAccess.Database.Repositories
{
    public interface IHierarchyValueRepository : IRepository<HierarchyValueEntity>
    {
        Task<List<HierarchyValueInfo>> GetHierarchiesWithItemsCount(long projectId, long? parentId);
    }
}
