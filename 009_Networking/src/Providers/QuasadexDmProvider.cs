using CrossCutting.Exceptions;
using CrossCutting.Interfaces;
using CrossCutting.Services;
using Networking.Exceptions;
using Networking.Interfaces;
using Models.Login;
using Newtonsoft.Json;
using Refit;
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Environment = CrossCutting.Services.Environment;

namespace Networking.Providers
{
	/// <summary>
	/// All subclasses share one static handler, cookie container and HttpClient. Login cookies and
	/// default headers set through one provider apply to every QuasadexDm request.
	/// </summary>
	public abstract class QuasadexDmProvider : CommonRecallProvider
	{
		static readonly HttpClientHandler quasadexDmHttpHandler;
		static readonly HttpClient httpClient;
		static readonly SemaphoreSlim reloginSemaphore = new SemaphoreSlim(1, 1);
		readonly ILoginProvider loginProvider;

        /// <summary>
        /// Runs once per process. Environment.QuasadexDmHost must be a valid absolute URI by then, or
        /// type initialization fails.
        /// </summary>
        static QuasadexDmProvider()
        {
            //Also for one instance httpclient => https://www.aspnetmonsters.com/2016/08/2016-08-27-httpclientwrong/
            quasadexDmHttpHandler = new HttpClientHandler
            {
                CookieContainer = new CookieContainer(),
            };

            httpClient = new HttpClient(quasadexDmHttpHandler)
            {
                BaseAddress = new Uri(Environment.QuasadexDmHost)
            };

            // Null properties are left out of bodies. The format string writes a literal 'Z' and
            // does not convert the time itself. A failed connection surfaces as the transport's own
            // exception, which the no-connection catches below expect.
            var defaultSettings = new RefitSettings()
            {
                ContentSerializer = new NewtonsoftJsonContentSerializer(
                    new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        DateFormatString = "yyyy-MM-dd'T'HH:mm:ss'Z'"
                    }),
                TransportExceptionFactory = (request, exception, token) => exception
            };

            QuasadexDmHttpProvider = RestService.For<IQuasadexDmHttpProvider>(httpClient, defaultSettings);
        }

        protected QuasadexDmProvider(ILoginProvider loginProvider, IConnection connection)
			: base(connection)
		{
			this.loginProvider = loginProvider;
		}

        /// <summary>
        /// Leaves loginProvider null.
        /// </summary>
        protected QuasadexDmProvider(IConnection connection)
            : base(connection)
        {
        }

        protected static IQuasadexDmHttpProvider QuasadexDmHttpProvider { get; }

		/// <summary>
		/// Only a 401 while stored credentials exist triggers one re-login and one repeat. A
		/// nonzero ErrorId, any other status, or any failure of the repeat is mapped to an
		/// exception, so there is never a second retry.
		/// </summary>
		protected override async Task<TResult> ReloginIfUnauthorizedAndRepeatRequest<TResult>(ApiException apiException, Func<Task<TResult>> destinationRequest) 
		{
			try
			{
				if (apiException.StatusCode == HttpStatusCode.Unauthorized && loginProvider.IsUserLogedIn())
				{
					var login = await RunExclusively(() => loginProvider.Login()).ConfigureAwait(false);
					if (login.ErrorId == 0)
                    {
                        return await destinationRequest.Invoke().ConfigureAwait(false);
                    }
				    throw new LoginRequestException((Enums.LoginState)login.ErrorId);
                }
                throw new RequestException(apiException);
            }
            catch (ApiException exception)
            {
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

        private static async Task<T> RunExclusively<T>(Func<Task<T>> action)
        {
            await reloginSemaphore.WaitAsync().ConfigureAwait(false);
            try
            {
                return await action().ConfigureAwait(false);
            }
            finally
            {
                reloginSemaphore.Release();
            }
        }

        /// <summary>
        /// Changes the shared client, so the header goes out on every later request from every
        /// QuasadexDm provider.
        /// </summary>
        protected void AddDeafaultHeader(string headerName, string headerValue)
        {
            httpClient.DefaultRequestHeaders.Add(headerName, headerValue);
        }

        /// <summary>
        /// Expires the host's cookies and removes all default headers, including the anti-forgery
        /// one. Requests stay unauthenticated until Login runs again.
        /// </summary>
        public void ClearAuthenticationData()
        {
            var webCookies = quasadexDmHttpHandler.CookieContainer.GetCookies(new Uri(Environment.QuasadexDmHost));

			foreach (Cookie cookie in webCookies)
            {
                cookie.Expired = true;
            }

            httpClient.DefaultRequestHeaders.Clear();
        }
	}
}
