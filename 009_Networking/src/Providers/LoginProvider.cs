/*
 * Logs in to the QuasadexDm service with either given or stored credentials, resetting the shared
 * session before each attempt. It expires cookies, clears default headers, fetches a CSRF token,
 * installs it as a default header on the shared client, and then posts the login. Both requests
 * use the source that the connection handler cancels when internet is lost. It also reports
 * whether credentials are stored, and it can replace both shared cancellation sources.
 */
using CrossCutting.Exceptions;
using CrossCutting.Interfaces;
using Models.Login;
using Networking.Exceptions;
using Networking.Interfaces;
using Newtonsoft.Json;
using Refit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace Networking.Providers
{
	public class LoginProvider : QuasadexDmProvider, ILoginProvider
	{
		readonly IDeviceInfoService deviceInfoService;
		private readonly ISettingsStorageService settingsStorageService;

		public LoginProvider(IDeviceInfoService deviceInfoService, IConnection connection, ISettingsStorageService settingsStorageService)
                : base(connection)
		{
			this.deviceInfoService = deviceInfoService;
			this.settingsStorageService = settingsStorageService;
        }

		public async Task<LoginResponseModel> Login(string userEmail, string userPassword)
		{
			var loginModel = new LoginRequestModel
            {
                UserEmail = userEmail,
                UserPassword = userPassword,
                DeviceType = deviceInfoService.Platform.ToString().ToLower()
            };

            try
            {
                // Clearing first matters: adding a default header whose name is already present
                // appends a second value instead of replacing it.
                ClearAuthenticationData();

                var csrfToken = await QuasadexDmHttpProvider.GetCsrfToken(cancellationTokenSourceWithoutOffline.Token).ConfigureAwait(false);

                SetAntiCsrfHeader(csrfToken);

                return await QuasadexDmHttpProvider.Login(loginModel, cancellationTokenSourceWithoutOffline.Token);
            }
            catch (ApiException exception)
            {
                throw new RequestException(exception);
            }
            catch (Exception exception) when (exception is WebException
                                             || exception is HttpRequestException
                                             || exception is TaskCanceledException)
            {
                throw new NoConnectionException(exception.Message, exception);
            }
		}

	    public void Reset()
	    {
	        // Replaces both shared sources for every provider, including ones that are not
	        // cancelled.
	        cancellationTokenSource = new System.Threading.CancellationTokenSource();
	        cancellationTokenSourceWithoutOffline = new System.Threading.CancellationTokenSource();
	       }

        public Task<LoginResponseModel> Login()
	    {
	        // This is the overload the QuasadexDm relogin path calls on a 401.
	        return Login(settingsStorageService.UserEmail, settingsStorageService.UserPassword);
	    }

	    public bool IsUserLogedIn()
	    {
	        return !string.IsNullOrEmpty(settingsStorageService.UserEmail) &&
	               !string.IsNullOrEmpty(settingsStorageService.UserPassword);
	    }

	    private void SetAntiCsrfHeader(Dictionary<string, string> csrfToken)
	    {
	        // Only the first entry is used. For example, {"K": "v"} adds header K with value v,
	        // while a null or empty dictionary adds nothing.
	        if (csrfToken == null || csrfToken.Count < 1)
	        {
	            return;
	        }

	        var headerKey = csrfToken.Keys.First();
	        var headerValue = csrfToken[headerKey];
	        AddDeafaultHeader(headerKey, headerValue);
	    }
	}
}
