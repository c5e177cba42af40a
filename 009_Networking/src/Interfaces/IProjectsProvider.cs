using System.Collections.Generic;
using System.Threading.Tasks;
using Models;
using Models.Service;

namespace Networking.Interfaces
{
    /// <summary>
    /// ProjectDetails http provider 
    /// </summary>
    public interface IProjectsProvider
    {
        /// <summary>
        /// Gets the a list of avaialble projects for user
        /// </summary>
        /// <returns>List of available projects</returns>
        Task<IEnumerable<ProjectDetailsEntity>> GetAssignedProjectsAsync();

        /// <summary>
        /// Gets the projectDetails for a project from the assignedProjects list (assignedProjectsKey)
        /// </summary>
        /// <param name="projectId">Id of the project</param>
        /// <returns>ProjectDetails stored for that project or null if not found</returns>
        Task<ProjectDetailsEntity> GetProjectDetails(long projectId);

        /// <summary>
        /// Gets the subproject color for a category and a project.
        /// </summary>
        /// <param name="projectId">The project id.</param>
        /// <param name="categoryId">The categoryId.</param>
        /// <returns>The hierarchy object or null if not found.</returns>
        Task<SubProjectCategoryInfo> GetSubProjectColorAsync(long projectId, int categoryId);
    }
}
