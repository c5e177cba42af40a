/*
 * Lets the section view model open a copy popup for an item: whenever the binding context becomes
 * an ItemsListSectionViewModel, the view gives it a command that it runs itself. When run, the
 * command does nothing during a sync. Otherwise it records the selected item, sets the copy
 * dialog's title and resets its count, then shows the dialog as a popup on the main thread,
 * logging construction failures if a logger is registered.
 */
using System;
using System.Threading.Tasks;
using RentaNia.ExtendedControls;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Logging;
using Rg.Plugins.Popup.Extensions;
using ViewModels.SubViewModels.ItemsViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls.ItemsPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemsListSectionControl : ContentView
    {
        public ItemsListSectionControl()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext is ItemsListSectionViewModel viewModel)
            {
                // This runs on every binding context change, replacing the previous command. A
                // context of another type leaves it untouched.
                viewModel.ShowCopyPopupCommand =
                    new MvxAsyncCommand<ItemViewModel>(ShowCopyPopupCommandExecute);
            }
        }

        private async Task ShowCopyPopupCommandExecute(ItemViewModel item)
        {
            // ConfigureAwait(false) may resume off the UI thread, which is why the popup push
            // below is posted to the main thread.
            if (BindingContext is ItemsListSectionViewModel viewModel &&
                !await viewModel.IsSyncInProgress().ConfigureAwait(false))
            {
                viewModel.SelectedItem = item;
                viewModel.CopyItemDialogPageViewModel.SetTitle(item.Title);
                viewModel.CopyItemDialogPageViewModel.ResetCount();
                CopyItemDialogPage? page = null;

                try
                {
                    page = new CopyItemDialogPage(viewModel.CopyItemDialogPageViewModel);
                    // This try only covers building the page and scheduling the push. Errors
                    // inside the posted lambda happen later, outside this catch.
                    Device.BeginInvokeOnMainThread(async () => await Navigation.PushPopupAsync(page));
                }
                catch (Exception exception)
                {
                    if (Mvx.IoCProvider.CanResolve<IMvxLog>())
                    {
                        Mvx.IoCProvider.Resolve<IMvxLog>().ErrorException($"Failed to construct the CopyItemDialogPage, page is null {page is null}", exception);
                    }
                }
            }
        }
    }
}
