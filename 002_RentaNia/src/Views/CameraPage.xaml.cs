/*
 * Exposes the camera view model's commands, flash flag and cancel label as bindable properties on
 * the page, so the XAML can bind to the page itself. When the view model is assigned,
 * OnViewModelSet copies each value across once. After that, only IsFlashEnabled flows back to the
 * view model, through its property-changed callback, which writes the view model only when the new
 * value differs.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ViewModels;
using MvvmCross.Commands;

namespace RentaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CameraPage : CommonContentPage<CameraViewModel>
    {
        public static readonly BindableProperty TakeImageCommandProperty =
            BindableProperty.Create(nameof(TakeImageCommand), typeof(IMvxCommand<string>), typeof(CameraPage), null, BindingMode.TwoWay);

        public static readonly BindableProperty ClosePageCommandProperty =
            BindableProperty.Create(nameof(ClosePageCommand), typeof(IMvxAsyncCommand), typeof(CameraPage), null, BindingMode.TwoWay);

        public static readonly BindableProperty OpenGalleryCommandProperty =
            BindableProperty.Create(nameof(OpenGalleryCommand), typeof(IMvxAsyncCommand), typeof(CameraPage), null, BindingMode.TwoWay);

        /// <summary>
        /// Every change to this property, whether from the XAML or from OnViewModelSet, runs
        /// OnIsFlashEnabledPropertyChanged.
        /// </summary>
        public static readonly BindableProperty IsFlashEnabledProperty =
            BindableProperty.Create(nameof(IsFlashEnabled), typeof(bool), typeof(CameraPage), null, BindingMode.TwoWay, propertyChanged: OnIsFlashEnabledPropertyChanged);

        /// <summary>
        /// The page shows "Cancel" until OnViewModelSet replaces it with the view model's
        /// CancelTitle.
        /// </summary>
        public static readonly BindableProperty CancelButtonTextProperty =
            BindableProperty.Create(nameof(CancelButtonText), typeof(string), typeof(CameraPage), "Cancel", BindingMode.TwoWay);

        public CameraPage()
        {
            InitializeComponent();
        }

        public IMvxCommand<string> TakeImageCommand
        {
            get => (IMvxCommand<string>)GetValue(TakeImageCommandProperty);
            set => SetValue(TakeImageCommandProperty, value);
        }

        public IMvxAsyncCommand ClosePageCommand
        {
            get => (IMvxAsyncCommand)GetValue(ClosePageCommandProperty);
            set => SetValue(ClosePageCommandProperty, value);
        }

        public IMvxAsyncCommand OpenGalleryCommand
        {
            get => (IMvxAsyncCommand)GetValue(OpenGalleryCommandProperty);
            set => SetValue(OpenGalleryCommandProperty, value);
        }

        public bool IsFlashEnabled
        {
            get => (bool)GetValue(IsFlashEnabledProperty);
            set => SetValue(IsFlashEnabledProperty, value);
        }

        public string CancelButtonText
        {
            get => (string)GetValue(CancelButtonTextProperty);
            set => SetValue(CancelButtonTextProperty, value);
        }

        static void OnIsFlashEnabledPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var newBoolValue = (bool)newValue;
            // The equality check skips the write when the view model already holds the value, as
            // it does right after the copy in OnViewModelSet. With no CameraViewModel set, the
            // change stays on the page only.
            if (bindable is CameraPage cameraPage && cameraPage.ViewModel is CameraViewModel viewModel && viewModel.IsFlashEnabled != newBoolValue)
            {
                viewModel.IsFlashEnabled = newBoolValue;
            }
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // Commands are copied once here, so if the view model later swaps a command object,
            // the page keeps the old one.
            if (ViewModel is CameraViewModel viewModel)
            {
                TakeImageCommand = viewModel.TakeImageCommand;
                ClosePageCommand = viewModel.ClosePageCommand;
                OpenGalleryCommand = viewModel.OpenGalleryCommand;
                // Setting this runs the flash callback, but the values already match, so nothing
                // is written back.
                IsFlashEnabled = viewModel.IsFlashEnabled;
                CancelButtonText = viewModel.CancelTitle;
            }
        }
    }
}
