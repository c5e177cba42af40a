/*
 * Reports whether an app update is needed and exposes the store link.
 */
using System.Threading.Tasks;

namespace SyncMachine.Interfaces
{
    public interface IAppUpdateService
    {
        Task<bool> IsNeededToUpdate(bool needNotifyUser = true);

        string StoreLink { get; }
    }
}
