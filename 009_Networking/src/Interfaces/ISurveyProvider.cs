using System.Threading.Tasks;

namespace Networking.Interfaces
{
    /// <summary>
    /// Interface for surveyprovider
    /// </summary>
    public interface ISurveyProvider
    {
        /// <summary>
        /// Method to call to check if the survey is available to be shown
        /// </summary>
        /// <param name="applicationId">The application id (which application will be used) = ready stock management = ready productive mode</param>
        /// <param name="languageId">The language of the UI</param>
        /// <param name="regionId">An integer representing the region of the user</param>
        /// <param name="userId">Unique ID  user</param>
        /// <param name="userName">The name of the user - is used by NPS team for the later analysis</param>
        /// <returns>Weather or not should the survey be displayed</returns>
        Task<bool> GetSurveyAvailability(string applicationId, int languageId, int regionId, string userId, string userName);
    }
}
