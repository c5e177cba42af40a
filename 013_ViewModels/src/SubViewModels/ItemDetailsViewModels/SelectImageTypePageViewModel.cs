/*
 * Shows a freshly taken photo and lets the user file it as pre-install or post-install; each of
 * those commands publishes an ImageChosenMessage with the current path and category, which the
 * photo list view model listens for. Editing subscribes to ImageEditedMessage and navigates to the
 * editor with the path, and on return re-sets the same path so the bound image reloads. Retake and
 * close both just close this page.
 */
using System.Threading.Tasks;

using MvvmCross.Plugin.Messenger;

using Models.Messages;
using Models.Service;

using BusinessLogic.Interfaces;

namespace ViewModels.SubViewModels.ItemDetailsViewModels
{
    public class SelectImageTypePageViewModel : CommonViewModel<string>
    {
        private readonly IMvxMessenger messenger;
        private MvxSubscriptionToken imageEditedToken;
        private string imagePath;

        public SelectImageTypePageViewModel(IMvxMessenger messenger, ICommonServiceAgregator commonServiceAgregator)
            : base(commonServiceAgregator)
        {
            this.messenger = messenger;
            // Publishing does not close this page; any closing has to be done by whoever handles
            // the message.
            AddPreInstallCommand = new MvvmCross.Commands.MvxCommand(() => PublishMessage(ImageCategory.Pre));
            AddPostInstallCommand = new MvvmCross.Commands.MvxCommand(() => PublishMessage(ImageCategory.Post));
            CloseCommand = new MvvmCross.Commands.MvxAsyncCommand(CloseCommandExecute);
            RetakePhotoCommand = new MvvmCross.Commands.MvxAsyncCommand(RetakePhotoCommandExecute);
            EditPhotoCommand = new MvvmCross.Commands.MvxAsyncCommand(EditPhotoCommandExecute);
        }

        #region Commands

        public MvvmCross.Commands.IMvxCommand AddPreInstallCommand { get; }

        public MvvmCross.Commands.IMvxCommand AddPostInstallCommand { get; }

        public MvvmCross.Commands.IMvxAsyncCommand CloseCommand { get; }

        public MvvmCross.Commands.IMvxAsyncCommand RetakePhotoCommand { get; }

        public MvvmCross.Commands.IMvxAsyncCommand EditPhotoCommand { get; }
        #endregion

        public string ImagePath
        {
            get => imagePath;
            set
            {
                if (string.Equals(imagePath, value, System.StringComparison.Ordinal))
                {
                    return;
                }
                imagePath = value;
                this.RaisePropertyChanged(nameof(ImagePath));
            }
        }

        public string CloseText => TextSource.GetText("ButtonCancelText");

        public string PreInstall => TextSource.GetText("PreInstall");

        public string PostInstall => TextSource.GetText("PostInstall");

        protected override bool IsAssignedMessagesQueue
        {
            get => false;
        }

        public override void Prepare(string imagePath)
        {
            ImagePath = imagePath;
        }

        private async Task CloseCommandExecute()
        {
            await Close().ConfigureAwait(false);
        }

        private void PublishMessage(ImageCategory category)
        {
            messenger.Publish(new ImageChosenMessage(this) { Path = ImagePath, Category = category });
        }

        private async Task RetakePhotoCommandExecute()
        {
            await this.CloseCommandExecute().ConfigureAwait(false);
        }

        private Task EditPhotoCommandExecute()
        {
            // Drops an earlier edit subscription before making a new one, so repeated edits do not
            // stack handlers.
            Unsubscribe();
            imageEditedToken = messenger.Subscribe<ImageEditedMessage>(ImageEdited);
            return this.NavigateTo<EditPhotoPageViewModel, string>(ImagePath);
        }

        private void ImageEdited(ImageEditedMessage message)
        {
            // The setter ignores an equal path, so setting null and then the same path raises two
            // changes and makes the view reload the file at that path.
            var path = this.ImagePath;
            this.ImagePath = null;
            this.ImagePath = path;
            // Unsubscribes after the first edit message, so later messages do not touch this page
            // until another edit starts.
            Unsubscribe();
        }

        private void Unsubscribe()
        {
            if (this.imageEditedToken != null)
            {
                messenger.Unsubscribe<ImageEditedMessage>(imageEditedToken);
            }
        }
    }
}
