/*
 * Runs a login screen. Email and password come in through bound properties, and a login button is
 * enabled only when the email passed validation by the login service and a password is present.
 * Email validation stays silent until ValidateEmailCommandExecute runs the first time; after that,
 * every email edit revalidates. The login command needs a connection. It then runs a short-circuit
 * chain: update check, credential login, optional confirmation to erase local data, and user data
 * download. It navigates to the projects page only when every step succeeds.
 */
using System.Threading.Tasks;

namespace ViewModels
{
    using BusinessLogic.Interfaces;
    using MvvmCross.Commands;
    using Xamarin.Essentials;

    public class LoginPageViewModel : CommonViewModel
    {
        private readonly ILoginService loginService;
        private readonly IUserDataService userDataService;

        private string userEmail;
        private string password;

        /// <summary>
        /// Set by the first ValidateEmailCommandExecute call and never reset. Until then, email
        /// edits skip validation and SetIsLoginButtonActive always yields false.
        /// </summary>
        private bool isEmailEdited;

        private bool isLoginButtonActive;
        private bool isEmailNotValid;

        public LoginPageViewModel(ILoginService loginService, ICommonServiceAgregator commonServiceAgregator, IUserDataService userDataService)
            : base(commonServiceAgregator)
        {
            this.loginService = loginService;
            this.userDataService = userDataService;

            this.LoginCommand = new MvxAsyncCommand(this.LoginCommandExecute);
            this.ValidateEmailCommand = new MvxCommand(this.ValidateEmailCommandExecute);
            this.ForgotPasswordCommand = new MvxCommand(this.ForgotPasswordCommandExecute);
            this.TryTrialCommand = new MvxCommand(this.TryTrialCommandExecute);
        }

        public IMvxAsyncCommand LoginCommand { get; }

        public IMvxCommand ValidateEmailCommand { get; }

        public IMvxCommand ForgotPasswordCommand { get; }

        public IMvxCommand TryTrialCommand { get; }

        public string UserEmail
        {
            get => this.userEmail;
            set
            {
                // Identical values return early, so re-setting the same text raises no
                // notification and triggers no revalidation.
                if (string.Equals(this.userEmail, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this.userEmail = value;
                this.RaisePropertyChanged(() => this.UserEmail);

                // Live revalidation applies only after the first explicit validation, so a
                // half-typed email is not flagged while the user is still entering it.
                if (this.isEmailEdited)
                {
                    this.ValidateEmailCommandExecute();
                }
            }
        }

        public string UserPassword
        {
            get => this.password;
            set
            {
                if (string.Equals(this.password, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this.password = value;
                this.RaisePropertyChanged(() => this.UserPassword);

                // The password only affects the button state. Its content is only checked for
                // being non-empty.
                this.SetIsLoginButtonActive();
            }
        }

        public bool IsEmailNotValid
        {
            get => this.isEmailNotValid;
            set
            {
                if (this.isEmailNotValid == value)
                {
                    return;
                }

                this.isEmailNotValid = value;
                this.RaisePropertyChanged(() => this.IsEmailNotValid);
            }
        }

        public bool IsLoginButtonActive
        {
            get => this.isLoginButtonActive;
            set
            {
                if (this.isLoginButtonActive == value)
                {
                    return;
                }

                this.isLoginButtonActive = value;
                this.RaisePropertyChanged(() => this.IsLoginButtonActive);
            }
        }

        public void ValidateEmailCommandExecute()
        {
            if (!this.isEmailEdited)
            {
                this.isEmailEdited = true;
            }

            // ValidateEmail's result is inverted into the error flag. The button is recomputed
            // after this because its state depends on that flag.
            this.IsEmailNotValid = !this.loginService.ValidateEmail(this.UserEmail);
            this.SetIsLoginButtonActive();
        }

        private async Task LoginCommandExecute()
        {
            this.IsLoaderVisible = true;
            // With no connection, the bad-connection message is shown and no login step runs.
            if (connection.HasInternet)
            {
                if (await this.CanPerformLogin().ConfigureAwait(false))
                {
                    await this.NavigateTo<ProjectsPageViewModel>().ConfigureAwait(false);
                }
            }
            else
            {
                await this.ShowBadConnectionMessage().ConfigureAwait(false);
            }

            // Runs on every outcome: success, failure or no connection. It refreshes the error
            // flag and the button state, and also marks the email as edited.
            this.ValidateEmailCommandExecute();
            this.IsLoaderVisible = false;
        }

        private void TryTrialCommandExecute()
        {
            this.IsLoaderVisible = true;
            // The loader is shown and hidden around a single synchronous call, so it stays up only
            // while Open runs.
            browser.Open("https://portal.example/app/account/register");
            this.IsLoaderVisible = false;
        }

        private void ForgotPasswordCommandExecute()
        {
            this.IsLoaderVisible = true;
            browser.Open("https://portal.example/app/account/login");
            this.IsLoaderVisible = false;
        }

        private void SetIsLoginButtonActive()
        {
            // Example: a valid, edited email with an empty password gives false. Typing any
            // password raises UserPassword's setter and flips this to true.
            this.IsLoginButtonActive = !string.IsNullOrEmpty(this.UserEmail)
                                       && !this.IsEmailNotValid
                                       && this.isEmailEdited
                                       && !string.IsNullOrEmpty(this.UserPassword);
        }

        private async Task<bool> DeleteAllDataIfNeed()
        {
            // An email that IsEmailExist does not recognise triggers a prompt to erase stored user
            // data. Cancelling returns false and stops the login chain. A recognised email returns
            // true with no prompt.
            if (!this.loginService.IsEmailExist(this.UserEmail))
            {
                if (await this.userMessages.ShowConfirmMessageAsync(this.TextSource.GetText("ConfirmDataErasingText"), this.TextSource.GetText("ConfirmDataErasingTitle"), this.TextSource.GetText("ButtonAcceptText"), this.TextSource.GetText("ButtonCancelText")).ConfigureAwait(false))
                {
                    this.userDataService.ClearAllUserData();
                    return true;
                }

                return false;
            }

            return true;
        }

        private async Task<bool> CanPerformLogin()
        {
            // The && order matters: later steps run only if earlier ones pass. Login runs before
            // the erase prompt. If the user declines the erase, both the download and the
            // navigation are skipped.
            return !await this.appUpdateService.IsNeededToUpdate(true).ConfigureAwait(false)
                    && await this.loginService.Login(this.UserEmail, this.UserPassword).ConfigureAwait(false)
                    && await this.DeleteAllDataIfNeed().ConfigureAwait(false)
                    && await this.loginService.DownloadAndSaveUserInformation(this.UserEmail, this.UserPassword).ConfigureAwait(false);
        }
    }
}
