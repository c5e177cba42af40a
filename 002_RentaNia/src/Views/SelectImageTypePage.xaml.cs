/*
 * Code-behind for a page where the user picks a pre-install or post-install image type, or closes.
 * Each tap handler runs the matching view-model command, then removes the camera page from the
 * navigation stack and pops this page. A lock-guarded flag shared by all three handlers drops
 * further taps until the current one has finished closing.
 */
using RentaNia.Effects;
using ViewModels.SubViewModels.ItemDetailsViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MvvmCross.Forms.Views;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace RentaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectImageTypePage : MvxContentPage<SelectImageTypePageViewModel>
	{
        /// <summary>
        /// Set while any handler runs, so repeated taps on any of the three buttons are ignored
        /// until the pages have closed.
        /// </summary>
        private bool isTapped;
        /// <summary>
        /// Guards isTapped, because after ConfigureAwait(false) the reset may run on a different
        /// thread from the check.
        /// </summary>
        private object keyLock = new object();

        public SelectImageTypePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Removes the first CameraPage found anywhere in the stack, then pops the top page, so one
        /// tap closes both pages.
        /// </summary>
        private async Task CloseCamera()
        {
            var cameraPage = Navigation.NavigationStack.FirstOrDefault(x => x is CameraPage);

            if (cameraPage != null)
                Navigation.RemovePage(cameraPage);

            await Navigation.PopAsync();
        }

        private async void AddPostInstallTapped(object sender, EventArgs e)
        {
            lock (keyLock)
            {
                if (isTapped)
                {
                    return;
                }
                isTapped = true;
            }
            // If the data context is not this view model, no command runs, but the pages still
            // close.
            var viewModel = BindingContext?.DataContext as SelectImageTypePageViewModel;

            viewModel?.AddPostInstallCommand.Execute();

            await CloseCamera().ConfigureAwait(false);
            lock (keyLock)
            {
                isTapped = false;
            }
        }

        private async void AddPreInstallTapped(object sender, EventArgs e)
        {
            lock (keyLock)
            {
                if (isTapped)
                {
                    return;
                }
                isTapped = true;
            }

            var viewModel = BindingContext?.DataContext as SelectImageTypePageViewModel;

            viewModel?.AddPreInstallCommand.Execute();

            await CloseCamera().ConfigureAwait(false);

            lock (keyLock)
            {
                isTapped = false;
            }
        }

        private async void CloseTapped(object sender, EventArgs e)
        {
            lock (keyLock)
            {
                if (isTapped)
                {
                    return;
                }
                isTapped = true;
            }

            await CloseCamera().ConfigureAwait(false);
            lock (keyLock)
            {
                isTapped = false;
            }
        }

    }
}
