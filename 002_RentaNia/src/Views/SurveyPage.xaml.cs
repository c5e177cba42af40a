/*
 * Shows a survey in a web view and passes its outcomes to the view model. A 401 or bad-connection
 * navigation error starts the matching view-model action on a thread-pool task. The page script's
 * "closeSurvey" callback sends a JSON string, which is parsed into a SubmitModel.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;
using RentaNia.Extensions.WebView;
using RentaNia.Extensions.WebView.Enumerations;
using MvvmCross.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Views
{
    using ViewModels;
    using Models.Survey;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurveyPage : CommonContentPage<SurveyPageViewModel>
    {
        public SurveyPage()
        {
            this.InitializeComponent();

            // WebContent exists only after InitializeComponent, so both hooks must follow it.
            this.WebContent.OnNavigationError += this.WebContent_OnNavigationError;
            this.WebContent.AddLocalCallback("closeSurvey", this.OnSurveyAction);
        }

        private void WebContent_OnNavigationError(object sender, int e)
        {
            if (e == 401)
            {
                // Task.Run keeps the handler from waiting on the view-model work.
                Task.Run(ViewModel.OnUnauthorized);
            }

            if (e == FormsWebView.BadConnectionError)
            {
                Task.Run(() => ViewModel.BadConnectionCommand.Execute());
            }
        }

        private void OnSurveyAction(string model)
        {
            try
            {
                this.ViewModel?.OnSurveyAction(JsonConvert.DeserializeObject<SubmitModel>(model));
            }
            catch (JsonException)
            {
                // Text that is not valid JSON still reaches the view model, as a failed submit
                // whose Error holds the raw string.
                this.ViewModel?.OnSurveyAction(new SubmitModel { Submit = false, Error = model });
            }
        }
    }
}
