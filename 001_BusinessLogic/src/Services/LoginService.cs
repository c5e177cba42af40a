/*
 * Manages the signed-in user around credentials kept in settings storage. Login only asks the
 * login provider to authenticate and turns any non-success response state into a queued error.
 * DownloadAndSaveUserInformation is a separate step: it fetches account data first and only then
 * saves the credentials and sets the survey-check flag. Both methods catch every exception and
 * return false. Request and no-connection failures become BadConnections, and anything else is
 * logged and becomes UnknownException. Logged-in status depends only on the stored email and
 * password, which Logout deletes before resetting the provider.
 */
namespace BusinessLogic.Services
{
    using System;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using BusinessLogic.Interfaces;
    using CrossCutting.Exceptions;
    using CrossCutting.Interfaces;
    using MvvmCross.Logging;
    using Networking.Exceptions;
    using Networking.Extensions;
    using Networking.Interfaces;

    /// <inheritdoc />
    public class LoginService : ILoginService
    {
        private readonly ISettingsStorageService settingsStorageService;
        private readonly IUserDataService userDataService;
        private readonly ILoginProvider loginProvider;
        private readonly INotificationQueue notificationQueue;
        private readonly IMvxLog log;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoginService"/> class.
        /// </summary>
        /// <param name="loginProvider">loginProvider</param>
        /// <param name="userDataService">userDataService</param>
        /// <param name="settingsStorageService">settingsStorageService</param>
        /// <param name="notificationQueue">notificationQueue</param>
        /// <param name="log">The log.</param>
        public LoginService(ILoginProvider loginProvider, IUserDataService userDataService, ISettingsStorageService settingsStorageService, INotificationQueue notificationQueue, IMvxLog log)
        {
            this.loginProvider = loginProvider;
            this.settingsStorageService = settingsStorageService;
            this.userDataService = userDataService;
            this.notificationQueue = notificationQueue;
            this.log = log;
        }

        /// <inheritdoc />
        public bool IsUserLogedIn()
        {
            // Both stored values must be non-empty. After ClearUserSecureData stores empty
            // strings, this returns false.
            return !string.IsNullOrEmpty(this.settingsStorageService.UserEmail)
                && !string.IsNullOrEmpty(this.settingsStorageService.UserPassword);
        }

        /// <inheritdoc />
        public bool IsEmailExist(string email)
        {
            // When no email is stored, any email is accepted. Otherwise the email must equal the
            // stored one, ignoring case under the current culture.
            return string.IsNullOrEmpty(this.settingsStorageService.UserEmail)
                || string.Equals(this.settingsStorageService.UserEmail, email, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <inheritdoc />
        public async Task<bool> Login(string userEmail, string userPassword)
        {
            var result = false;

            try
            {
                // Provider exceptions propagate to the catch filters below instead of being
                // handled here.
                var loginResponseModel = await this.loginProvider.Login(userEmail, userPassword).ConfigureAwait(false);

                this.log.Info("LoginService Logged in");

                // ErrorId is cast straight to LoginState, so the response codes must line up
                // numerically with that enum.
                var state = (Networking.Enums.LoginState)loginResponseModel.ErrorId;

                // Any state other than Success is turned into an error for the notification queue
                // and the method returns false.
                if (state != Networking.Enums.LoginState.Success)
                {
                    this.notificationQueue.SetError(ConverterLoginState.ConvertToErrorState(state));
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception ex) when (ex is RequestException || ex is NoConnectionException)
            {
                // Connection-type failures are only reported as BadConnections and are not logged,
                // unlike the general case below.
                this.notificationQueue.SetError(CrossCutting.Enums.ErrorState.BadConnections);
            }
            catch (Exception ex)
            {
                this.log.ErrorException("Login Service ", ex);
                this.notificationQueue.SetError(CrossCutting.Enums.ErrorState.UnknownException);
            }

            return result;
        }

        /// <inheritdoc />
        public async Task<bool> DownloadAndSaveUserInformation(string userEmail, string userPassword)
        {
            var isSuccess = false;

            try
            {
                // Credentials are saved only if this download does not throw, so a failed download
                // leaves the stored credentials unchanged.
                await this.userDataService.DownloadAccountInformation().ConfigureAwait(false);

                this.settingsStorageService.SaveUserCredentials(userEmail, userPassword);
                this.settingsStorageService.ShouldCheckSurveyAvailability = true;

                isSuccess = true;
            }
            catch (Exception ex) when (ex is RequestException || ex is NoConnectionException)
            {
                this.notificationQueue.SetError(CrossCutting.Enums.ErrorState.BadConnections);
            }
            catch (Exception ex)
            {
                this.log.ErrorException("Login Service ", ex);
                this.notificationQueue.SetError(CrossCutting.Enums.ErrorState.UnknownException);
            }

            return isSuccess;
        }

        /// <inheritdoc />
        public void Logout()
        {
            // Stored credentials are removed first, which makes IsUserLogedIn false before the
            // provider is reset.
            this.settingsStorageService.DeleteUserCredentials();
            this.loginProvider.Reset();
            this.log.Info("LoginService Logged out");
        }

        /// <inheritdoc />
        public bool ValidateEmail(string email)
        {
            const string pattern = @"^(?(\"")(\""[^\""]+?\""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9]{2,17}))$";
            // A null or empty email returns false without running the regex.
            return !string.IsNullOrEmpty(email) && Regex.IsMatch(email, pattern, RegexOptions.IgnoreCase);
        }

        /// <inheritdoc />
        public void ClearUserSecureData()
        {
            // Credentials and user data are overwritten with empty strings rather than deleted as
            // in Logout.
            this.settingsStorageService.SaveUserCredentials(string.Empty, string.Empty);
            this.settingsStorageService.SaveUserData(string.Empty, string.Empty);
        }
    }
}
