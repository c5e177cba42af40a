/*
 * Asks the NPS service whether a survey is available for the given application, language, region
 * and user. It goes through the NPS base class, so a 401 leads to an authenticator call and one
 * repeat.
 */
using Models.Survey;
using Networking.Authenticators;
using Networking.Interfaces;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using CrossCutting.Interfaces;

namespace Networking.Providers
{
    public class SurveyProvider : NpsProvider, ISurveyProvider
    {
        public SurveyProvider(IConnection connection, ISurveyAuthenticator surveyAuthenticator)
            : base(connection, surveyAuthenticator)
        {
        }

        public async Task<bool> GetSurveyAvailability(string applicationId,
                                                      int languageId,
                                                      int regionId,
                                                      string userId,
                                                      string userName)
        {
            return await ExecuteHttpCall(async () =>
            {
                // Built inside the delegate rather than before it, so the repeated request after a
                // 401 asks the authenticator again instead of reusing the header that failed.
                var authorizationHeader = await GetAuthorizationHeaderValue()
                    .ConfigureAwait(false);

                // Uses the main shared source, so this request is cancelled when the connection
                // handler sees the device go offline.
                return await NpsHttpProvider.GetSurveyAvailability(applicationId, 
                                                                   languageId, 
                                                                   regionId,
                                                                   userId, 
                                                                   userName,
                                                                   authorizationHeader, 
                                                                   cancellationTokenSource.Token)
                    .ConfigureAwait(false);
            })
            .ConfigureAwait(false);
        }
    }
}
