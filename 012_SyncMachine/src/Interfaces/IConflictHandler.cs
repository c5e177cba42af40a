/*
 * Contract for resolving sync conflicts raised by a request exception, an invalid additional
 * product or a failed project synchronization, each scoped by project id.
 */
using System.Threading.Tasks;
using CrossCutting.Exceptions;

namespace SyncMachine.Interfaces
{
    public interface IConflictHandler
    {
        Task<bool> HandleConflictAsync(RequestException requestException, long? projectId = null);
        Task<bool> HandleInvalidAdditionalProductConflict(long projectId);
        Task HandleProjectSynchronizationExceptionAsync(long projectId);
    }
}
