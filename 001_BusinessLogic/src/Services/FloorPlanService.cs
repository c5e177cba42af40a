/*
 * Exposes the floor plan listing, with assignments, by forwarding to the floor plan repository.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using DataAccess.Database.Repositories;
using Models.Helpers;

namespace BusinessLogic.Services
{
    public class FloorPlanService: IFloorPlanService
    {
        private readonly IFloorPlanRepository floorPlansRepository;

        public FloorPlanService(IFloorPlanRepository floorPlansRepository)
        {
            this.floorPlansRepository = floorPlansRepository;
        }

        /// <summary>
        /// A null hierarchyId is passed to the repository unchanged, and the repository decides
        /// what null means.
        /// </summary>
        public Task<List<FloorPlanInfo>> GetAllWithAssignmentsAsync(long projectId, long? hierarchyId)
        {
            return floorPlansRepository.GetAllWithAssignmentsAsync(projectId, hierarchyId);
        }
    }
}
