/*
 * Backs a camera page that hands each captured or picked image path on to the image type selection
 * page. The flash toggle reads and writes a value in the settings storage service directly, so its
 * state persists outside this view model. The gallery command first checks photo permission and
 * requests it if needed. With permission, it picks a photo and forwards its path the same way as a
 * camera capture; without permission, it offers to open the application settings.
 */
using System;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using CrossCutting.Interfaces;
using static CrossCutting.Services.DevicePermissions;
using Models.Messages;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using ViewModels.SubViewModels.ItemDetailsViewModels;

namespace ViewModels
{
    /// <summary>
    /// Base page camera view model.
    /// </summary>
    public class CameraViewModel : CommonViewModel
    {
        private readonly IMvxMessenger messenger;
        private readonly ISettingsStorageService settingsStorageService;
        private readonly IDevicePhotoService devicePhotoService;
        private IMvxAsyncCommand<string> takeImageCommand;
        private IMvxAsyncCommand closePageCommand;

        /// <summary>
        /// Constructs a CameraViewModel implementation.
        /// </summary>
        /// <param name="commonServiceAgregator">Common service agregator.</param>
        /// <param name="messenger">Messenger.</param>
        /// <param name="settingsStorageService">Settings storage service.</param>
        /// <param name="devicePhotoService">Device photo service.</param>
        public CameraViewModel(
            ICommonServiceAgregator commonServiceAgregator,
            IMvxMessenger messenger,
            ISettingsStorageService settingsStorageService,
            IDevicePhotoService devicePhotoService)
            : base(commonServiceAgregator)
        {
            this.messenger = messenger;
            this.devicePhotoService = devicePhotoService;
            this.settingsStorageService = settingsStorageService;

            // The string argument is treated as an image path and passed on by ImageTaken.
            TakeImageCommand = new MvxAsyncCommand<string>(ImageTaken);
            ClosePageCommand = new MvxAsyncCommand(CloseCamera);
            OpenGalleryCommand = new MvxAsyncCommand(OpenGalleryCommandExecute);

            // The cancel caption is resolved once, at construction, from the text source.
            CancelTitle = TextSource.GetText("ButtonCancelText");
        }

        /// <summary>
        /// Gets or sets if the flash is enabled or disabled.
        /// </summary>
        public bool IsFlashEnabled
        {
            // There is no backing field: the getter always reads the stored setting, and the
            // setter's equality check compares against that stored value.
            get => this.settingsStorageService.IsCameraFlashEnabled;
            set
            {
                if (IsFlashEnabled == value)
                {
                    return;
                }

                this.settingsStorageService.IsCameraFlashEnabled = value;
                RaisePropertyChanged(() => IsFlashEnabled);
            }
        }

        /// <summary>
        /// Gets or sets the take image command.
        /// </summary>
        public IMvxAsyncCommand<string> TakeImageCommand
        {
            get => takeImageCommand;
            set
            {
                if (Equals(TakeImageCommand, value))
                {
                    return;
                }

                takeImageCommand = value;
                RaisePropertyChanged(() => TakeImageCommand);
            }
        }

        /// <summary>
        /// Gets or sets the close page command
        /// </summary>
        public IMvxAsyncCommand ClosePageCommand
        {
            get => closePageCommand;
            set
            {
                if (Equals(closePageCommand, value))
                {
                    return; 
                }

                closePageCommand = value; 
                RaisePropertyChanged(() => ClosePageCommand); 
            }
        }

        /// <summary>
        /// Gets the cancel title
        /// </summary>
        public string CancelTitle { get; }

        /// <summary>
        /// Gets the open gallery command.
        /// </summary>
        public IMvxAsyncCommand OpenGalleryCommand { get; }

        /// <summary>
        /// Gets a value indicating whether assigned the messages queue.
        /// </summary>
        protected override bool IsAssignedMessagesQueue => false;

        private Task<bool> ImageTaken(string path)
        {
            // Navigates to SelectImageTypePageViewModel with the path as its parameter; the
            // returned bool comes from that navigation call.
            return NavigateTo<SelectImageTypePageViewModel, string>(path);
        }

        private Task CloseCamera()
        {
            return Close();
        }

        private async Task OpenGalleryCommandExecute()
        {
            if (await TryGetPhotoPermission())
            {
                // The awaits here use ConfigureAwait(false), so the code after them may run off
                // the UI thread.
                var result = await devicePhotoService.PickPhotoAsync().ConfigureAwait(false);

                // A null or blank result ends the command without navigating.
                if (!string.IsNullOrWhiteSpace(result))
                {
                    await ImageTaken(result);
                    return;
                }
            }
            else
            {
                var okText = TextSource.GetText("ButtonSettingsText");
                var notNowText = TextSource.GetText("ButtonNotNowText");
                var title = TextSource.GetText("MessageNeedPermissionTitle");

                var text = TextSource.GetText("MessageNeedStoragePermissionText");
                // Only a true answer, from the settings button, leads to any further action; the
                // not-now button simply dismisses the message.
                var answer = await userMessages.ShowConfirmMessageAsync(text, title, okText, notNowText).ConfigureAwait(false);

                if (answer)
                {
                    // Opening the application settings is marshalled to the main thread because
                    // the preceding awaits may have resumed on another thread.
                    InvokeOnMainThread(deviceSettingsOpener.OpenApplicationSettings);
                }
            }
        }

        private async Task<bool> TryGetPhotoPermission()
        {
            // Permission is requested only when the current status is not Granted, so an already
            // granted permission shows no prompt.
            var status = await devicePermissions.CheckPermissionStatusAsync(DevicePermission.Photos).ConfigureAwait(false);
            if (status == DevicePermissionStatus.Granted)
            {
                return true;
            }

            var results = await devicePermissions
                              .RequestPermissionsAsync(DevicePermission.Photos)
                              .ConfigureAwait(false);

            // The request result is looked up by permission, and only Granted counts, so any other
            // status for Photos returns false.
            return results[DevicePermission.Photos] == DevicePermissionStatus.Granted;
        }
    }
}
