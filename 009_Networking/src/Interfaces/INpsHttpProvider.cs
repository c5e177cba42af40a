using System.Threading;
using System.Threading.Tasks;
using Refit;

namespace Networking.Interfaces
{
    /// <summary>
    /// Interface for the API to the backend enabling NPS
    /// </summary>
    public interface INpsHttpProvider
    {
        /// <summary>
        /// Checks weather or not the survey is available
        /// </summary>
        /// <param name="applicationId">The application id (which application will be used) - wpf - ready stock management - wpf - ready productive mode</param>
        /// <param name="languageId">The language of the UI in the WPF client</param>
        /// <param name="regionId">Should be set to 1</param>
        /// <param name="userId">Unique ID  user</param>
        /// <param name="userName">The name of the user - can be used for better tracking of overall result</param>
        /// <param name="authorization">The auth token</param>
        /// <param name="cancellationToken">The cancel token</param>
        /// <returns>Weather or not should survey be displayed</returns>
        [Get("/asws/common/npsapiservice/v1/api/survey/available?ApplicationId={applicationId}&LanguageId={languageId}&RegionId={regionId}&UserId={userId}&Username={userName}")]
        Task<bool> GetSurveyAvailability(string applicationId, int languageId, int regionId, string userId, string userName,
            [Header("Authorization")] string authorization, CancellationToken cancellationToken);
    }
}
