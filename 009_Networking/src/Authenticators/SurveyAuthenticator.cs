/*
 * Keeps a survey access token in settings storage and fetches a new one through the survey helpers
 * provider when the stored creation time is more than 50 minutes old or a refresh is forced. Both
 * public overloads route to one private method, so the settings storage service is the only holder
 * of the token and its age.
 */
using System;
using System.Threading.Tasks;
using CrossCutting.Interfaces;
using Networking.Interfaces;

namespace Networking.Authenticators
{
    /// <inheritdoc cref="ISurveyAuthenticator" />
    public class SurveyAuthenticator : ISurveyAuthenticator
    {
        private readonly ISettingsStorageService settingsStorageService;
        private readonly ISurveyHelpersProvider surveyHelpersProvider;

        /// <summary>
        /// Public initializer
        /// </summary>
        /// <param name="settingsStorageService"></param>
        /// <param name="surveyHelpersProvider"></param>
        public SurveyAuthenticator(ISettingsStorageService settingsStorageService, ISurveyHelpersProvider surveyHelpersProvider)
        {
            this.settingsStorageService = settingsStorageService;
            this.surveyHelpersProvider = surveyHelpersProvider;
        }

        /// <inheritdoc cref="ISurveyAuthenticator.GetAccessToken()" />
        public Task<string> GetAccessToken()
        {
            return GetAccessTokenInternal(false);
        }

        /// <inheritdoc cref="ISurveyAuthenticator.GetAccessToken(bool)" />
        public Task<string> GetAccessToken(bool forceUpdate)
        {
            return GetAccessTokenInternal(forceUpdate);
        }

        private async Task<string> GetAccessTokenInternal(bool forceUpdate)
        {
            // Example: a token created at 12:00 and checked at 12:51 is 51 minutes old, so a new
            // token is fetched.
            if ((DateTime.UtcNow - settingsStorageService.NpsAccessTokenCreationDateTime > TimeSpan.FromMinutes(50))
                || forceUpdate)
            {
                var newToken = await surveyHelpersProvider.GetAccessToken();

                settingsStorageService.NpsAccessToken = newToken.AccessToken;
                // The creation time comes from the response, not the local clock, so later age
                // checks measure from it.
                settingsStorageService.NpsAccessTokenCreationDateTime = newToken.CreationTime;
            }
            // Reads back from storage, so both cached and refreshed paths return the same stored
            // value.
            return settingsStorageService.NpsAccessToken;
        }
    }
}
