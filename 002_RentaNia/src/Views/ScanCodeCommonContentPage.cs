/*
 * Base page for code-scanning screens that passes page appearance, app sleep and resume, and
 * tablet rotation on to a ScanCodeControl kept in a protected field, which subclasses assign after
 * building their layout. When the bound view model reports a flashlight, it also adds a toolbar
 * button that runs the model's toggle command and shows the flashlight state.
 */
using RentaNia.Controls;
using System;
using RentaNia.Converters;
using Xamarin.Essentials;
using Xamarin.Forms;
using ViewModels;

namespace RentaNia.Views
{
    public class ScanCodeCommonContentPage<TViewModel> : CommonContentPage<TViewModel>
        where TViewModel : ScanCodeCommonViewModel
    {
        #region Fields

        protected ScanCodeControl scanCodeControl;

        #endregion

        #region Protected methods

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // On iOS the page subscribes to app resume and sleep so the scanner starts and stops
            // with the app; OnDisappearing removes these handlers so a hidden page does not react.
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                App.ResumeEvent += OnResume;
                App.SleepEvent += OnSleep;
            }

            scanCodeControl?.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                App.ResumeEvent -= OnResume;
                App.SleepEvent -= OnSleep;
            }

            scanCodeControl?.OnDisappearing();
        }

        private void OnResume(object sender, EventArgs e)
        {
            scanCodeControl?.OnAppearing();
        }

        private void OnSleep(object sender, EventArgs e)
        {
            scanCodeControl?.OnDisappearing();
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            if (BindingContext.DataContext is ScanCodeCommonViewModel viewModel && viewModel.HasFlashLight)
            {
                AddFlashLightToolBarMenuItem(viewModel);
            }
        }

        protected override void OnTabletRotated()
        {
            base.OnTabletRotated();

            scanCodeControl?.UpdatePreviewLayerOrientation();
        }

        private void AddFlashLightToolBarMenuItem(ScanCodeCommonViewModel viewModel)
        {
            // Priority is set to the current toolbar item count, so the flashlight button sorts
            // after any items already added.
            var flashlightToolBarItem = new ToolbarItem
            {
                Priority = ToolbarItems.Count,
                Order = ToolbarItemOrder.Primary,
                Command = viewModel.ToggleFlashLightCommand
            };

            // The icon is recomputed through the converter whenever IsFlashLightEnabled changes on
            // the item's binding context.
            flashlightToolBarItem.SetBinding(MenuItem.IconImageSourceProperty, new Binding(nameof(ScanCodeCommonViewModel.IsFlashLightEnabled), converter: new BoolToFlashLightIconConverter()));
            ToolbarItems.Add(flashlightToolBarItem);
        }

        #endregion
    }
}
