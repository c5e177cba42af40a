using System.Threading.Tasks;
using Models.Service;

namespace Networking.Interfaces
{
    /// <summary>
    /// AppVersion http provider 
    /// </summary>
    public interface IAppUpdateProvider
    {
        /// <summary>
        /// Get the current app version from the cloud
        /// </summary>
        /// <returns>
        /// AppVersionInfo object with the Android and iOS properties. If 
        /// there is any problem with the server returns AppVersionInfo 
        /// object with the Version property empty
        /// </returns>
        Task<AppVersionInfo> GetAppVersion();
    }
}
