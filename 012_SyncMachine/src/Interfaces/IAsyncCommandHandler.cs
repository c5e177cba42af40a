/*
 * Contract for handling one synchronization command asynchronously.
 */
using System.Threading.Tasks;
using Models.Synchronization.Commands;

namespace SyncMachine.Interfaces
{
    public interface IAsyncCommandHandler
    {
        Task HandleAsync(SyncCommandEntity command);
    }
}
