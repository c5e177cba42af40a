/*
 * Two async boolean queries: one for a given project id, one across all projects.
 */
using System.Threading.Tasks;

namespace BusinessLogic.Interfaces
{
	public interface IApplyChangesValidator
	{
		Task<bool> IsProjectSyncing(long projectId);

		Task<bool> IsAnyProjectSyncing();
	}
}
