using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using CrossCutting.Services;
using Models.Survey;
using MvvmCross.Commands;
using MvvmCross.Logging;

namespace ViewModels
{
    /// <summary>
    /// Survey page view model.
    /// </summary>
    public class SurveyPageViewModel : CommonViewModel
    {
        /// <summary>
        /// This is a format template. Positions 0 to 8 are the web host, application id, version,
        /// language id, region id, region, user name, user id and access token. Literal braces in
        /// the script are doubled so string.Format leaves them intact. The page reports closing
        /// through window.closeSurvey with the event detail as JSON.
        /// </summary>
        private const string HTMLString = @"<!doctype html><html lang=""en""><head><meta charset=""utf-8""><title>NPS</title><meta name=""viewport"" content=""width=device-width, initial-scale=1""><script type=""text/javascript"" src=""{0}/asweb/NPSWebUI/custom-elements-es5-adapter.js""></script><script type=""text/javascript"" src=""{0}/asweb/NPSWebUI/scripts.js""></script><script type=""text/javascript"" src=""{0}/asweb/NPSWebUI/runtime.js""></script><script type=""text/javascript"" src=""{0}/asweb/NPSWebUI/main.js""></script><script type=""text/javascript"" src=""{0}/asweb/NPSWebUI/polyfills.js""></script><link rel=""icon"" tabindex=""image/x-icon""></head><body style="" margin-top: 44px; background-color: white;""><custom-survey applicationid=""{1}"" applicationversion=""{2}"" languageid=""{3}"" regionid=""{4}"" region=""{5}"" username=""{6}"" userid=""{7}"" accesstoken=""{8}""></custom-survey> <script type=""text/javascript""> window.onload = function () {{ let surveyForm = document.querySelector(""custom-survey""); surveyForm.addEventListener(""closeSurvey"", onCloseSurvey); }}; function onCloseSurvey(e){{ window.closeSurvey(JSON.stringify(e.detail)); }} </script></body></html>";
        private readonly ISurveyService surveyService;
        private string surveyPageString;
        /// <summary>
        /// This guard stops repeated bad-connection events from stacking several dialogs.
        /// </summary>
        private bool canShowBadConnection = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="SurveyPageViewModel"/> class.
        /// </summary>
        /// <param name="commonServiceAgregator">Common service agregator.</param>
        /// <param name="surveyService">Survey service.</param>
        public SurveyPageViewModel(ICommonServiceAgregator commonServiceAgregator, ISurveyService surveyService)
            : base(commonServiceAgregator)
        {
            this.surveyService = surveyService;

            CloseCommand = new MvxAsyncCommand(CloseCommandExecute);
            // The command is disabled while a dialog from an earlier call is showing.
            BadConnectionCommand = new MvxAsyncCommand(BadConnectionCommandExecute, () => canShowBadConnection);
        }

        /// <summary>
        /// Gets the base URL.
        /// </summary>
        public string BaseUrl => Environment.NpsHost;

        /// <summary>
        /// Gets or sets the survey page string.
        /// </summary>
        /// <value>The survey page string.</value>
        public string SurveyPageString
        {
            get => surveyPageString;
            set
            {
                if (string.Equals(surveyPageString, value))
                {
                    return;
                }

                surveyPageString = value;
                RaisePropertyChanged(() => SurveyPageString);
            }
        }

        /// <summary>
        /// Gets the close command.
        /// </summary>
        /// <value>The close command.</value>
        public IMvxAsyncCommand CloseCommand { get; }

        /// <summary>
        /// Gets the bad connection command.
        /// </summary>
        /// <value>The bad connection command.</value>
        public IMvxAsyncCommand BadConnectionCommand { get; }

        /// <summary>
        /// Gets if view model should access messages queue.
        /// </summary>
        protected override bool IsAssignedMessagesQueue => false;

        /// <summary>
        /// Called when the view has fully appeared to the user and is interactive.
        /// </summary>
        public override async void ViewAppeared()
        {
            base.ViewAppeared();

            // async void: exceptions from loading the configuration are not observed by the
            // caller.
            await Task.Run(SetupSurveySource).ConfigureAwait(false);
        }

        /// <summary>
        /// Called when user API errors.
        /// </summary>
        /// <returns>The on unauthorized.</returns>
        public async Task OnUnauthorized()
        {
            // The page is rebuilt with a freshly fetched configuration, which supplies a new
            // access token for the page.
            await SetupSurveySource();
        }

        /// <summary>
        /// Called when survey resulted in action.
        /// </summary>
        /// <param name="submitModel">Submit model.</param>
        public async void OnSurveyAction(SubmitModel submitModel)
        {
            // Closing without submitting always closes the page. A submission closes the page only
            // when online, so an offline submit keeps the survey open.
            if (!submitModel.Submit || (submitModel.Submit && connection.IsOnline))
            {
                await Close().ConfigureAwait(false);
            }

            if (submitModel.Submit && !submitModel.Success)
            {
                Log.Info($"SurveyPageViewModel Failed to submit a survey {submitModel.Error}");
            }
        }

        private async Task BadConnectionCommandExecute()
        {
            canShowBadConnection = false;
            // The re-enable at the end runs only if neither dialog throws; otherwise the command
            // stays disabled.
            BadConnectionCommand.RaiseCanExecuteChanged();

            if (!connection.IsOfflineMode)
            {
                await ShowConfirmTurnOnOfflineMode("BadConnections", "BadConnectionsTitle", "ButtonCancelText");
            }
            else
            {
                await ShowBadConnectionMessage();
            }

            canShowBadConnection = true;
            BadConnectionCommand.RaiseCanExecuteChanged();
        }

        private async Task SetupSurveySource()
        {
            var config = await surveyService.GetConfig().ConfigureAwait(false);

            // With no configuration, the previous page, or none, stays loaded.
            if (config == null)
            {
                return;
            }

            // Values go into the HTML attributes unescaped, so quotes in any config value would
            // break the markup.
            SurveyPageString = string.Format(HTMLString, Environment.NpsWebHost, config.ApplicationId, config.ApplicationVersion, config.LanguageId, config.RegionId, config.Region, config.UserName, config.UserId, config.AccessToken);
        }

        private Task CloseCommandExecute()
        {
            return Close();
        }
    }
}
