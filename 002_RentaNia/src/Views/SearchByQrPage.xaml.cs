/*
 * A QR search page that, each time it appears, drops any QrCodePage from the navigation stack so
 * going back skips it.
 */
using System.Linq;
using ViewModels;
using Xamarin.Forms.Xaml;

namespace RentaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchByQrPage : CommonContentPage<SearchByQrPageViewModel>
    {
        public SearchByQrPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Only the first match is removed; null means none is stacked.
            var qrCodePage = Navigation.NavigationStack.FirstOrDefault(x => x is QrCodePage);
            if (qrCodePage != null)
            {
                Navigation.RemovePage(qrCodePage);
            }
        }
    }
}
