/*
 * MvvmCross messenger message without payload, so subscribers learn only the sender.
 */
using MvvmCross.Plugin.Messenger;

namespace Models.Messages
{
    public class ItemSelectedMessage : MvxMessage
    {
        #region Constructor
        public ItemSelectedMessage(object sender) : base(sender)
        {
        }
		#endregion

	}
}
