/*
 * Declares floor plan reads: a project's plans with their assignments, optionally narrowed by a
 * hierarchy id, and whether the project has any plans.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Models;
using Models.Helpers;

namespace DataAccess.Database.Repositories
{
    public interface IFloorPlanRepository
    {
        Task<List<FloorPlanInfo>> GetAllWithAssignmentsAsync(long projectId, long? hierarchyId);
        Task<bool> AnyAsync(long projectId);
    }
}
