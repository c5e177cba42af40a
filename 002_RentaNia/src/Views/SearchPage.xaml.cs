/*
 * Code-behind for a search page typed on SearchPageViewModel through the generic CommonContentPage
 * base, with XAML compiled at build time.
 */
using RentaNia.ExtendedControls;
using ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchPage : CommonContentPage<SearchPageViewModel>
    {
        #region Lifecycle
        public SearchPage()
        {
            // Builds the controls declared in the page's XAML, so named elements stay null until
            // this call runs.
            InitializeComponent();
        }
        #endregion
    }
}
