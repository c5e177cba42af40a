using System.Threading.Tasks;
using Models.Login;

namespace Networking.Interfaces
{
    /// <summary>
    /// Login Provider interface
    /// </summary>
    public interface ILoginProvider
    {
        /// <summary>
        /// Will call the Do login and set the user data within the storage IF login is successful.
        /// </summary>
        /// <param name="userEmail">User email parameter</param>
        /// <param name="userPassword">User password parameter</param>
        /// <returns>Response model with all the status info of this login.</returns>
        Task<LoginResponseModel> Login(string userEmail, string userPassword);

        /// <summary>
        /// Login logic with the preferences settings
        /// </summary>
        /// <returns>Response model with all the status info of this login.</returns>
        Task<LoginResponseModel> Login();

        /// <summary>
        /// Checking if a user is currently logged in
        /// </summary>
        /// <returns>Boolean</returns>
        bool IsUserLogedIn();

        /// <summary>
        /// Resets the user login credentials
        /// </summary>
        void Reset();
    }
}
