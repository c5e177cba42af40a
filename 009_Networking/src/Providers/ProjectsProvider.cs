/*
 * Reads assigned projects, project details and sub-project category colors from the QuasadexDm
 * service. Each call goes through ExecuteHttpCall, so a 401 with stored credentials triggers one
 * relogin and a repeat. Each lambda reads the shared cancellation source when it runs, so a
 * repeated call picks up a renewed source.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using CrossCutting.Interfaces;
using Networking.Interfaces;
using Models;
using Models.Service;
using Refit;

namespace Networking.Providers
{
    public class ProjectsProvider : QuasadexDmProvider, IProjectsProvider
	{
		public ProjectsProvider(ILoginProvider loginProvider, IConnection connection)
			: base(loginProvider, connection)
        {
        }

		public Task<IEnumerable<ProjectDetailsEntity>> GetAssignedProjectsAsync()
		{
			return ExecuteHttpCall(() => QuasadexDmHttpProvider.GetProjects(cancellationTokenSource.Token));
		}

		public Task<ProjectDetailsEntity> GetProjectDetails(long projectId)
		{
			return ExecuteHttpCall(() => QuasadexDmHttpProvider.GetProjectDetails(projectId, cancellationTokenSource.Token));
		}

        public Task<SubProjectCategoryInfo> GetSubProjectColorAsync(long projectId, int categoryId)
        {
            return ExecuteHttpCall(() => QuasadexDmHttpProvider.GetSubProjectColor(projectId, categoryId, cancellationTokenSource.Token));
        }
    }
}
