/*
 * Photo-edit page that receives an image path as its navigation parameter and exposes it for
 * binding. It offers two commands: close, or publish an ImageEditedMessage through the MvvmCross
 * messenger and then close. It opts out of the base page's notification-queue handlers.
 */
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using Models.Messages;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;

namespace ViewModels
{
    public class EditPhotoPageViewModel : CommonViewModel<string>
    {
        private readonly IMvxMessenger mvxMessenger;

        private string imagePath;
        private IMvxAsyncCommand closeCommand;
        private IMvxAsyncCommand doneCommand;

        public EditPhotoPageViewModel(ICommonServiceAgregator commonServiceAgregator, IMvxMessenger mvxMessenger) : base(commonServiceAgregator)
        {
            this.mvxMessenger = mvxMessenger;

            CloseCommand = new MvxAsyncCommand(Close);
            DoneCommand = new MvxAsyncCommand(DoneEditing);
        }

        /// <summary>
        /// Keeps ViewAppearing from attaching the base error and info handlers, so queue events get
        /// no dialogs or snackbars from this page.
        /// </summary>
        protected override bool IsAssignedMessagesQueue => false;

        public string ImagePath
        {
            get =>
            imagePath;
            set
            {
                if (string.Equals(imagePath, value, System.StringComparison.Ordinal))
                    return;
                imagePath = value;
                RaisePropertyChanged(() => ImagePath);
            }
        }

        public IMvxAsyncCommand CloseCommand
        {
            get => closeCommand;
            set
            {
                if (Equals(closeCommand, value))
                {
                    return;
                }
                closeCommand = value;
                RaisePropertyChanged(() => CloseCommand);
            }
        }

        public IMvxAsyncCommand DoneCommand
        {
            get => doneCommand;
            set
            {
                if (Equals(doneCommand, value))
                {
                    return;
                }
                doneCommand = value;
                RaisePropertyChanged(() => DoneCommand);
            }
        }

        /// <summary>
        /// MvvmCross calls this with the navigation parameter; the setter notifies only when the
        /// path differs.
        /// </summary>
        public override void Prepare(string imagePath)
        {
            ImagePath = imagePath;
        }

        private Task DoneEditing()
        {
            // The message carries this view model and is published before the close request goes
            // out.
            mvxMessenger.Publish(new ImageEditedMessage(this));

            return Close();
        }
    }
}
