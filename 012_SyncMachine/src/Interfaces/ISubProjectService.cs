/*
 * Updates sub-projects in bulk, upserts a sub-project bean against a project's assignments and
 * notifies on deactivation or unassignment, and lists a project's sub-projects that have no color.
 */
using Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SyncMachine.Interfaces
{
    public interface ISubProjectService
    {
        Task UpdateRange(List<SubProjectEntity> subProjects);

        Task ProcessUpsertSubProjectsBeanAndNotifyIfDeactivatedOrUnassignedAsync(List<Assignment> assignments, Bean<SubProjectEntity> updatedSubProjects, long projectId);
        Task<List<SubProjectEntity>> GetSubProjectsWithMissingColor(long projectId);
    }
}
