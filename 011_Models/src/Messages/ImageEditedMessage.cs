/*
 * MvvmCross messenger message with no payload; only its sender travels with it.
 */
using MvvmCross.Plugin.Messenger;

namespace Models.Messages
{
    public class ImageEditedMessage : MvxMessage
    {
        #region Constructor
        public ImageEditedMessage(object sender) : base(sender)
        {
        }
		#endregion

	}
}
