using System.Threading.Tasks;

namespace Networking.Authenticators
{
    /// <summary>
    /// Handling all the token logic for calling the survey monkey service to get the survey availability.
    /// </summary>
    public interface ISurveyAuthenticator
    {
        /// <summary>
        /// Get the current access token, get a new one if needed (lifetime 50 minutes)
        /// </summary>
        /// <returns>The access token</returns>
        Task<string> GetAccessToken();

        /// <summary>
        /// Get the current access token, if the second parameter is true, it will force the update
        /// </summary>
        /// <param name="forceUpdate">Will prepare a new access token if set to true, otherwise only if the reflesh token has expired</param>
        /// <returns>The new or cached tocker.</returns>
        Task<string> GetAccessToken(bool forceUpdate);
    }
}
