/*
 * Derives a single long max version from a BeansContainer.
 */
using Models;

namespace SyncMachine.Interfaces
{
    public interface IMaxVersionHelper
    {
        long GetMaxVersion(BeansContainer beansContainer);
    }
}
