/*
 * Fetches the app version info from the QuasadexDm service and handles a 401 itself instead of
 * using the shared relogin path. It expires the session cookies, clears the default headers, and
 * then repeats the request once. Refit API errors become RequestException, while transport
 * failures and cancellation become NoConnectionException.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using CrossCutting.Exceptions;
using CrossCutting.Interfaces;
using Networking.Exceptions;
using Networking.Interfaces;
using Refit;
using Models.Service;

namespace Networking.Providers
{
    public class AppUpdateProvider : QuasadexDmProvider, IAppUpdateProvider
	{
		public AppUpdateProvider(ILoginProvider loginProvider, IConnection connection)
			: base(loginProvider, connection)
        {
        }

        public Task<AppVersionInfo> GetAppVersion()
        {
            return GetAppVersionInternal();
        }

        private async Task<AppVersionInfo> GetAppVersionInternal(bool isOutOfException = true)
        {
            try
            {
                return await QuasadexDmHttpProvider.GetAppVersion(cancellationTokenSource.Token)
                    .ConfigureAwait(false);
            }
            catch (ApiException exception)
            {
                // isOutOfException limits the retry to one: the repeat call passes false, so a
                // second 401 falls through to RequestException instead of recursing again.
                if (exception.StatusCode == HttpStatusCode.Unauthorized && isOutOfException)
                {
                    ClearAuthenticationData();
                    return await GetAppVersionInternal(false)
                        .ConfigureAwait(false);

                }

                throw new RequestException(exception);
            }
            catch (Exception exception) when (exception is WebException
                                             || exception is HttpRequestException
                                             || exception is TaskCanceledException)
            {
                throw new NoConnectionException(exception.Message, exception);
            }

        }
	}
}
