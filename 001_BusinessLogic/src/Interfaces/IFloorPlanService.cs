/*
 * Declares one async lookup of floor plan infos for a project, optionally narrowed by a hierarchy
 * id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Models.Helpers;

namespace BusinessLogic.Interfaces
{
	public interface IFloorPlanService
	{
		Task<List<FloorPlanInfo>> GetAllWithAssignmentsAsync(long projectId, long? hierarchyId);
	}
}
