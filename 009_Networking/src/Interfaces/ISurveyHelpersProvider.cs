using System.Threading.Tasks;
using Models.Survey;

namespace Networking.Interfaces
{
    /// <summary>
    /// Special provider for surveys
    /// </summary>
    public interface ISurveyHelpersProvider
    {
        /// <summary>
        /// Method to call to collect the toker that enables the survey monkey service to be called.
        /// </summary>
        /// <returns>The survey monkey token</returns>
        Task<SurveyTokenResponse> GetAccessToken();
    }
}
