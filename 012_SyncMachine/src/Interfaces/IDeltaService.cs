/*
 * Applies a BeansContainer of changes to a project and removes its uploaded created data.
 */
using Models;
using System.Threading.Tasks;

namespace SyncMachine.Interfaces
{
    public interface IDeltaService
    {
        Task ApplyDeltaAsync(BeansContainer beansContainer, long projectId);
        Task DeleteUploadedCreatedData(long projectId);
    }
}
