/*
 * Shows the offline data management page and, each time it appears, shows the warning frame only
 * when the view model reports updated data.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RentaNia.ViewModels;

namespace RentaNia
{
    public partial class OfflineDataManagementPage : BaseContentPage
    {
        #region Constructors

        public OfflineDataManagementPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            OfflineDataWarningFrame.IsVisible = ((OfflineDataManagementViewModel)BindingContext).IsDataUpdated;
        }
        #endregion
    }
}
