/*
 * Opens a copy-item popup from the item-details view when the handler fires. The handler returns
 * early unless the binding context is the item-details view model and no sync is running. It then
 * titles the dialog with the penetration label and pushes the popup on the main thread, logging
 * construction failures.
 */
using System;
using System.Threading.Tasks;
using ViewModels.SubViewModels.ItemDetailsViewModels;
using MvvmCross;
using MvvmCross.Logging;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;

namespace RentaNia.Controls.ItemDetailsPage
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemDetailsInfoControl : ContentView
    {
        public ItemDetailsInfoControl()
        {
            InitializeComponent();
        }

        private async void CallModalPage(object sender, EventArgs e)
        {
            if (!(BindingContext is ItemDetailsInfoViewModel currentBindingContext))
            {
                return;
            }

            // ConfigureAwait(false) lets the rest of the method resume off the UI thread, so the
            // popup push below is dispatched back to the main thread.
            if (await currentBindingContext.IsSyncInProgress().ConfigureAwait(false))
            {
                return;
            }

            currentBindingContext.CopyItemDialogPageViewModel.SetTitle(currentBindingContext.Penetration.PenetrationLabel);

            CopyItemDialogPage page = null;
            try
            {
                page = new CopyItemDialogPage(currentBindingContext.CopyItemDialogPageViewModel);
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Navigation.PushPopupAsync(page);
                });
            }
            catch (Exception ex)
            {
                // The failure is logged only when a logger is registered; otherwise it is
                // swallowed silently.
                if (Mvx.IoCProvider.CanResolve<IMvxLog>())
                    Mvx.IoCProvider.Resolve<IMvxLog>().ErrorException($"Failed to construct the CopyItemDialogPage, page is null {page == null}", ex);
            }
        }
    }
}
