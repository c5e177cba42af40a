using System.Net.Http;
using System.Threading.Tasks;
using Models.UserData;

namespace Networking.Interfaces
{
    /// <summary>
    /// UserData http provider 
    /// </summary>
    public interface IUserDataProvider
    {
        /// <summary>
        /// Get the user data
        /// </summary>
        /// <returns>A userdata object</returns>
        Task<UserData> GetUserData();

        /// <summary>
        /// Gets the user icon
        /// </summary>
        /// <returns>A http content containing the image</returns>
        Task<HttpContent> GetUserIcon();
    }
}
