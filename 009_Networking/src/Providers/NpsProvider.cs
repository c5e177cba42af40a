/*
 * Base for providers that call the NPS host with a bearer token from a survey authenticator. A
 * static client and Refit interface are built once per process. When a request returns 401, the
 * authenticator is called with true and then the request delegate runs one more time. Errors are
 * mapped to RequestException or NoConnectionException.
 */
using System;
using System.Net;
using System.Net.Http;
using Networking.Authenticators;
using Networking.Interfaces;
using Refit;
using System.Threading.Tasks;
using CrossCutting;
using CrossCutting.Exceptions;
using CrossCutting.Interfaces;
using Networking.Exceptions;
using Environment = CrossCutting.Services.Environment;

namespace Networking.Providers
{
    public abstract class NpsProvider : CommonRecallProvider
    {
        private readonly ISurveyAuthenticator surveyAuthenticator;

        protected static INpsHttpProvider NpsHttpProvider { get; }

        static NpsProvider()
        {
            // Type initialization throws if Environment.NpsHost is not a valid absolute URI. The
            // exception factory hands transport failures back unwrapped, so the catches below can
            // recognize them.
            NpsHttpProvider = RestService.For<INpsHttpProvider>(new HttpClient
            {
                BaseAddress = new Uri(Environment.NpsHost)
            }, new RefitSettings { TransportExceptionFactory = (request, exception, token) => exception });
        }

        public NpsProvider(IConnection connection, ISurveyAuthenticator surveyAuthenticator)
            : base(connection)
        {
            this.surveyAuthenticator = surveyAuthenticator;
        }

        protected override async Task<TResult> ReloginIfUnauthorizedAndRepeatRequest<TResult>(ApiException apiException, Func<Task<TResult>> destinationRequest)
        {
            try
            {
                if (apiException.StatusCode == HttpStatusCode.Unauthorized)
                {
                    // The delegate is invoked again after this call, so it must build its header
                    // inside itself, as SurveyProvider does, to pick up whatever token the
                    // authenticator now returns.
                    await surveyAuthenticator.GetAccessToken(true);
                    return await destinationRequest.Invoke().ConfigureAwait(false);
                }
                throw new RequestException(apiException);
            }
            catch (ApiException exception)
            {
                // A failure of the repeated request is mapped, not retried again.
                throw new RequestException(exception);
            }
            catch (Exception exception) when (exception is WebException
                                             || exception is HttpRequestException
                                             || exception is TaskCanceledException
                                             || exception is AggregateException)
            {
                throw new NoConnectionException(exception.Message, exception);
            }
        }

        protected async Task<string> GetAuthorizationHeaderValue()
        {
            var accessToken = await surveyAuthenticator.GetAccessToken()
                .ConfigureAwait(false);

            return $"Bearer {accessToken}";
        }
    }
}
