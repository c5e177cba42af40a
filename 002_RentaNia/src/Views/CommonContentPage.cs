/*
 * Base page for views whose view model derives from CommonViewModel. When the view model is
 * attached, it adds toolbar icons for QR code, search and settings, each according to a visibility
 * flag on the view model. Each time the page appears with isNoHistory set, it removes every other
 * page from the navigation stack. On each size allocation it records the orientation and, on
 * tablets only, calls an overridable hook.
 */
using System;
using System.Linq;
using MvvmCross.Forms.Views;
using MvvmCross.Commands;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

using ViewModels;

namespace RentaNia.Views
{
    public class CommonContentPage<TViewModel> : MvxContentPage<TViewModel> where TViewModel : CommonViewModel
    {
        private const string QrCodeButtonIconName = "ic_qrcode.png";
        private const string SearchButtonIconName = "ic_search.png";
        private const string SettingsButtonIconName = "ic_settings.png";

        public static readonly BindableProperty BackButtonActionCommandProperty =
            BindableProperty.Create(nameof(BackButtonActionCommand), typeof(IMvxAsyncCommand), typeof(CommonContentPage<TViewModel>));

        public IMvxAsyncCommand BackButtonActionCommand
        {
            get => (IMvxAsyncCommand)GetValue(BackButtonActionCommandProperty);
            set => SetValue(BackButtonActionCommandProperty, value);
        }

        protected bool isNoHistory;
        protected bool isPortraitOrientation;

        public CommonContentPage()
        {
            // An empty back-button title leaves only the arrow on pages pushed after this one.
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            ToolbarItems.Clear();
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // The pattern match is false when ViewModel is null, so no toolbar items are added.
            // Items are added in the order QR, search, settings.
            if (ViewModel is CommonViewModel viewModel)
            {
                if (viewModel.IsQrButtonVisible)
                    AddToolBarMenuItem(QrCodeButtonIconName, viewModel.NavigateToQrCodePageCommand);

                if (viewModel.IsSearchButtonVisible)
                    AddToolBarMenuItem(SearchButtonIconName, viewModel.NavigateToSearchPageCommand);

                if (viewModel.IsSettingsButtonVisible)
                    AddToolBarMenuItem(SettingsButtonIconName, viewModel.NavigateToSettingsPageCommand);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (isNoHistory) ClearHistory();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // A square size gives false, so it counts as landscape.
            isPortraitOrientation = height > width;

            if (DeviceInfo.Idiom == DeviceIdiom.Tablet)
            {
                // Runs on every size allocation on a tablet, not only on a real rotation.
                OnTabletRotated();
            }
        }

        protected virtual void OnTabletRotated()
        {

        }

        private void AddToolBarMenuItem(string iconName, IMvxCommand command)
        {
            var toolbarItem = new ToolbarItem
            {
                IconImageSource = iconName,
                Priority = ToolbarItems.Count,
                Order = ToolbarItemOrder.Primary,
                Command = (ICommand)command
            };

            ToolbarItems.Add(toolbarItem);
        }

        private void ClearHistory()
        {
            // ToList copies the stack first, because RemovePage changes NavigationStack while the
            // loop runs.
            var pages = Navigation.NavigationStack.ToList().Where(x => x != this);
            foreach (var page in pages) Navigation.RemovePage(page);
        }
    }
}
