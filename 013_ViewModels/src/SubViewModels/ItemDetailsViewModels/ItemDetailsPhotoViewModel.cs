/*
 * Manages the photo list of one item. Setup turns the item's stored image entities into
 * ImageViewModels sorted by id and selects the first one, if any. The camera command checks the
 * image limit and storage plus camera permissions, then subscribes to ImageChosenMessage and
 * navigates to the camera page. When a chosen image arrives, the handler unsubscribes, appends a
 * view model and a new PenetrationImageEntity, selects the new image and raises ItemChangedEvent.
 * Selecting an image moves IsActive to the new view model and reloads ImagePath, which the view
 * binds to; UpdateImagesAfterProjectSynced rebuilds the list from synced entities but keeps images
 * that have no id yet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using MvvmCross.Commands;
using MvvmCross.Localization;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

using DataAccess.Interfaces;

using CrossCutting.Interfaces;
using static CrossCutting.Services.DevicePermissions;

using Models;
using Models.Messages;
using Models.Service;

using ViewModels.Interfaces;
using ViewModels.SubViewModelsInterfaces.ItemDetailsViewModels;

namespace ViewModels.SubViewModels.ItemDetailsViewModels
{
    public class ItemDetailsPhotoViewModel : MvxViewModel, IItemDetailsPhotoViewModel
    {
        private readonly IMvxLanguageBinder textSource;

        #region Private fields
        private readonly IUserMessages userMessages;
        private readonly IMvxMessenger messenger;
        private readonly IDevicePermissions devicePermissions;
        private readonly IDeviceSettingsOpener deviceSettingsOpener;
        /// <summary>
        /// Token of the pending ImageChosenMessage subscription; it is replaced on each camera
        /// launch before a new one is made, so this field holds at most one live subscription.
        /// </summary>
        private MvxSubscriptionToken imageCategorySelectedToken;
        /// <summary>
        /// Set in Setup and used by the camera command, so Setup must run before that command
        /// executes.
        /// </summary>
        private INavigator navigator;

        private readonly ILocalStorageProvider localStorageProvider;
        /// <summary>
        /// Compared with ImageViewModels.Count, which counts stored and newly added images
        /// together.
        /// </summary>
        private int maxCountOfImages = 7;
        #endregion


        #region Commands
        public ItemDetailsPhotoViewModel(IUserMessages userMessages, IMvxMessenger messenger,
                IDevicePermissions devicePermissions, IDeviceSettingsOpener deviceSettingsOpener,
                IDevicePhotoService devicePhotoService, ILocalStorageProvider localStorageProvider)
        {
            this.textSource = new MvxLanguageBinder(string.Empty, string.Empty);
            this.userMessages = userMessages;
            this.messenger = messenger;
            this.devicePermissions = devicePermissions;
            this.deviceSettingsOpener = deviceSettingsOpener;
            this.localStorageProvider = localStorageProvider;
            // Receives only entities for images added through the camera flow; Setup neither fills
            // nor clears it.
            this.NewImages = new List<PenetrationImageEntity>();
            this.ImageViewModels = new List<ImageViewModel>();

            this.SelectItemCommand = new MvxCommand<ImageViewModel>(SelectItemCommandExecute);
            AddCameraImageCommand = new MvxAsyncCommand(AddCameraImageCommandExecute);
            this.ErrorDisplayData = new ErrorDisplayDataViewModel();
        }

        public event EventHandler<bool> IsViewModelBusyEvent;

        public event EventHandler ItemChangedEvent;

        public IMvxCommand SelectItemCommand { get; }

        public IMvxAsyncCommand AddCameraImageCommand { get; }

        #endregion

        private PenetrationEntity penetration;
        public PenetrationEntity Penetration
        {
            get => penetration;

            private set
            {
                if (Equals(penetration, value))
                {
                    return;
                }
                penetration = value;
                this.RaisePropertyChanged(nameof(Penetration));
            }
        }

        public ErrorDisplayDataViewModel ErrorDisplayData { get; }

        private List<ImageViewModel> imageViewModels;
        public List<ImageViewModel> ImageViewModels
        {
            get => imageViewModels;
            set
            {
                // The comparison is by reference, so adding to the existing list raises no change;
                // AddNewImageViewModel copies the list to get a notification.
                if (Equals(ImageViewModels, value))
                {
                    return;
                }
                imageViewModels = value;
                this.RaisePropertyChanged(nameof(ImageViewModels));
            }
        }

        private ImageViewModel selectedImage;
        public ImageViewModel SelectedImage
        {
            get => selectedImage;
            set
            {
                if (Equals(selectedImage, value))
                {
                    return;
                }
                selectedImage = value;
                // The path reload starts before SelectedImage's change is raised and is not
                // awaited, so ImagePath settles shortly after this setter returns.
                this.OnSelectedImageChanged();
                this.RaisePropertyChanged(nameof(SelectedImage));
            }
        }

        private string imagePath;
        public string ImagePath
        {
            get => imagePath;
            set
            {
                if (string.Equals(imagePath, value, StringComparison.Ordinal))
                {
                    return;
                }
                imagePath = value;
                // IsValidImage depends on ImagePath, so its change is raised together with the
                // path.
                this.RaisePropertyChanged(nameof(IsValidImage));
                this.RaisePropertyChanged(nameof(ImagePath));
            }
        }

        private List<PenetrationImageEntity> newImages;
        public List<PenetrationImageEntity> NewImages
        {
            get => newImages;
            set
            {
                if (Equals(NewImages, value))
                {
                    return;
                }
                newImages = value;
                this.RaisePropertyChanged(nameof(NewImages));
            }
        }

        public string AlertMaxImagesCount => textSource.GetText("AlertMaxImagesCount");


        public string Gallery => textSource.GetText("Gallery");

        public string Camera => textSource.GetText("Camera");

        /// <summary>
        /// A null or empty path counts as valid, so the brief null that SetImagePath sets between
        /// images does not flag an invalid image.
        /// </summary>
        public bool IsValidImage => string.IsNullOrEmpty(ImagePath) || this.localStorageProvider.IsValidImage(ImagePath);

        public void Setup(PenetrationEntity penetration, INavigator navigator)
        {
            this.Penetration = penetration;
            this.navigator = navigator;

            // PenetrationImages is ordered directly, so it must not be null; the first image of
            // the sorted list becomes selected and active.
            ImageViewModels = SetImageEntitiesToImageViewModels(Penetration.PenetrationImages);
            var firstImage = ImageViewModels.FirstOrDefault();
            if (firstImage != null)
            {
                SelectedImage = firstImage;
                SelectedImage.IsActive = true;
            }

            // If nothing is selected the error view shows the no-photo state; otherwise any error
            // already shown is cleared.
            ResetErrorView();
        }

        public void UpdateImagesAfterProjectSynced(List<PenetrationImageEntity> images)
        {
            // Images without an ImageId were added here and are not yet part of the synced list,
            // so they are carried over and appended after the synced ones.
            var viewModelsToAdd = ImageViewModels.Where(img => !img.ImageId.HasValue).ToList();
            var newList = SetImageEntitiesToImageViewModels(images);
            newList.AddRange(viewModelsToAdd);
            ImageViewModels = newList;

            var firstImage = ImageViewModels.FirstOrDefault();
            if (firstImage != null)
            {
                // Goes through the select handler so the previously selected view model gets
                // IsActive set to false before the new one is activated.
                SelectItemCommandExecute(firstImage);
            }
            else
            {
                SelectedImage = null;
            }
        }

        /// <summary>
        /// The argument must not be null, because IsActive is set on it; the old selection is
        /// deactivated first so at most one image is marked active.
        /// </summary>
        private void SelectItemCommandExecute(ImageViewModel imageViewModel)
        {
            if (SelectedImage != null)
            {
                SelectedImage.IsActive = false;
            }
            SelectedImage = imageViewModel;
            SelectedImage.IsActive = true;
        }

        /// <summary>
        /// Checks if can add new image.
        /// </summary>
        /// <returns>The add new image.</returns>
        public bool CheckIfCanAddNewImageAndShowMessageIfNot()
        {
            // Example: with 6 images 6 < 7 is true and adding is allowed; with 7 the check is
            // false, the limit alert is shown and false is returned.
            var result = this.ImageViewModels.Count < maxCountOfImages;

            if (!result)
            {
                var okButtonText = this.textSource.GetText("OkText");
                var alertMaxCountMessage = this.textSource.GetText("AttachmentLimitation");
                var limitationTitle = this.textSource.GetText("AttachmentLimitationTitle");
                this.userMessages.ShowAlertMessageAsync(alertMaxCountMessage, limitationTitle, okButtonText);
            }

            return result;
        }

        public void Unsubscribe()
        {
            if (this.imageCategorySelectedToken != null)
            {
                this.messenger.Unsubscribe<ImageChosenMessage>(this.imageCategorySelectedToken);
            }
        }

        /// <summary>
        /// Command to execute adding a new image from camera.
        /// </summary>
        /// <returns>The command.</returns>
        private async Task AddCameraImageCommandExecute()
        {
            //Check if user is able to take another picture
            if (!CheckIfCanAddNewImageAndShowMessageIfNot())
            {
                return;
            }

            // The camera flow needs storage as well; storage is always checked first inside
            // GetImageAfterCheckingPermissions, with this permission second.
            var cameraPermission = DevicePermission.Camera;
            var errorMessageKey = "MessageNeedCameraPermissionText";

            await this.GetImageAfterCheckingPermissions(async () =>
            {
                // The old subscription is dropped first so a repeated launch does not deliver one
                // chosen image to two handlers, and the new one is made before navigation so a
                // message published from the camera flow, such as by the image type page, is
                // received.
                if (this.imageCategorySelectedToken != null)
                {
                    this.messenger.Unsubscribe<ImageChosenMessage>(this.imageCategorySelectedToken);
                }
                this.imageCategorySelectedToken = this.messenger.Subscribe<ImageChosenMessage>(OnImageChoosen);
                await this.navigator.NavigateTo<CameraViewModel>().ConfigureAwait(false);
            }, cameraPermission, errorMessageKey).ConfigureAwait(false);
        }

        /// <summary>
        /// If storage and the given permission are already granted, taskFunc runs directly; the
        /// second check is skipped when storage is not granted. Otherwise both are requested
        /// together and taskFunc runs only when the results grant both, a permission absent from
        /// the results counting as denied. If either is still denied, a confirm dialog offers to
        /// open the app settings.
        /// </summary>
        private async Task GetImageAfterCheckingPermissions(Func<Task> taskFunc, DevicePermission permission, string errorMessageKey)
        {
            var permissionGranted = DevicePermissionStatus.Granted;
            var storagePermission = DevicePermission.Storage;
            var permissionStatus = await this.devicePermissions.CheckPermissionStatusAsync(storagePermission).ConfigureAwait(false);
            var permissionResult = permissionStatus == permissionGranted;
            if (permissionResult)
            {
                permissionStatus = await this.devicePermissions.CheckPermissionStatusAsync(permission).ConfigureAwait(false);
                permissionResult = permissionStatus == permissionGranted;
            }

            if (permissionResult) // The permission was granted
            {
                await taskFunc();
            }
            else
            {
                // Both permissions are requested even when one of them was already granted.
                var results = await this.devicePermissions.RequestPermissionsAsync(new[] { storagePermission, permission }).ConfigureAwait(false);
                var isStorageGranted = results.ContainsKey(storagePermission) && results[storagePermission] == permissionGranted;
                var isPermissionGranted = results.ContainsKey(permission) && results[permission] == permissionGranted;

                if (isStorageGranted & isPermissionGranted)
                {
                    await taskFunc();
                }
                else
                {
                    var settingsButtonText = textSource.GetText("ButtonSettingsText");
                    var cancelButtonText = textSource.GetText("ButtonNotNowText");
                    var messageTitle = textSource.GetText("MessageNeedPermissionTitle");
                    var message = textSource.GetText(errorMessageKey);

                    if (await userMessages.ShowConfirmMessageAsync(message, messageTitle, settingsButtonText, cancelButtonText).ConfigureAwait(false))
                    {
                        // Opening settings is marshalled to the main thread because the awaits
                        // above use ConfigureAwait(false) and may resume on another thread.
                        this.InvokeOnMainThread(() => this.deviceSettingsOpener.OpenApplicationSettings());
                    }
                }
            }
        }

        private void OnImageChoosen(ImageChosenMessage imgMessage)
        {
            Unsubscribe();
            AddImage(imgMessage.Path, imgMessage.Category);
            ResetErrorView();
        }

        private List<ImageViewModel> SetImageEntitiesToImageViewModels(List<PenetrationImageEntity> images)
        {
            // Images are ordered by the absolute value of their id, with a null id counting as 0.
            // Example: ids 5, -3 and null sort as null, -3, 5.
            images = images.OrderBy(img => Math.Abs(img.Id.GetValueOrDefault())).ToList();
            // The category string is parsed case-insensitively, so the uppercase values written by
            // AddNewImageEntity map back to ImageCategory; Enum.Parse throws on a null or unknown
            // category.
            return images.Select(img => new ImageViewModel(img.Id, this.localStorageProvider.GetFullPath(img.Path), (ImageCategory)Enum.Parse(typeof(ImageCategory), img.ImageCategory, true), GetSelectedItemСategory(img.ImageCategory))).ToList();
        }

        /// <summary>
        /// Maps the Pre or Post category, compared case-insensitively, to its localized label; an
        /// empty or any other category yields an empty string.
        /// </summary>
        private string GetSelectedItemСategory(string category)
        {
            var result = string.Empty;
            if (!string.IsNullOrEmpty(category))
            {
                if (category.Equals(ImageCategory.Pre.ToString(), StringComparison.CurrentCultureIgnoreCase))
                {
                    result = textSource.GetText("PreInstall");
                }
                else if (category.Equals(ImageCategory.Post.ToString(), StringComparison.CurrentCultureIgnoreCase))
                {
                    result = textSource.GetText("PostInstall");
                }
            }

            return result;
        }

        private void ResetErrorView()
        {
            // An existing error is cleared only when an image is selected; with no selection the
            // no-photo error is shown instead.
            if (this.SelectedImage != null && this.ErrorDisplayData.ErrorType != ErrorDisplayDataType.None)
            {
                this.ErrorDisplayData.ResetErrorData();
            }
            else if (this.SelectedImage == null)
            {
                this.ErrorDisplayData.InitializeErrorData(ErrorDisplayDataType.NoPhoto);
            }
        }

        private void AddImage(string imgPath, ImageCategory imgCategory)
        {
            // The view model is added and selected before the entity is recorded, and
            // ItemChangedEvent fires last so listeners see both updates.
            AddNewImageViewModel(imgPath, imgCategory);

            AddNewImageEntity(imgPath, imgCategory);
            this.ItemChangedEvent?.Invoke(this, null);
        }

        private void AddNewImageViewModel(string imgPath, ImageCategory imgCategory)
        {
            var imgViewModel = new ImageViewModel(this.localStorageProvider.GetFullPath(imgPath), imgCategory, GetSelectedItemСategory(imgCategory.ToString()));
            this.ImageViewModels.Add(imgViewModel);
            // A new list instance is needed because the ImageViewModels setter compares references
            // and would ignore the list already modified in place.
            this.ImageViewModels = new List<ImageViewModel>(ImageViewModels);
            this.SelectItemCommandExecute(imgViewModel);
        }

        private void AddNewImageEntity(string imgPath, ImageCategory imgCategory)
        {
            // The entity keeps the path as received and the category in uppercase, while the view
            // model above uses the full path from local storage.
            this.NewImages.Add(new PenetrationImageEntity { Path = imgPath, ImageCategory = imgCategory.ToString().ToUpper() });
        }

        private async void OnSelectedImageChanged()
        {
            await SetImagePath().ConfigureAwait(false);
        }

        private async Task SetImagePath()
        {
            // Setting null first makes the path change even when the new image has the same path
            // as the old one, since the setter ignores equal strings; the short delay lets the
            // view handle the null before the new path arrives.
            this.ImagePath = null;
            //Add delay is needed in old nokia devices, without it, image will not be changed
            await Task.Delay(1);
            this.ImagePath = SelectedImage?.Path;
        }
    }
}
