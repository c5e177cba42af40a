/*
 * MvvmCross messenger message telling subscribers whether a list view is scrolled, with the flag
 * passed at construction.
 */
using MvvmCross.Plugin.Messenger;

namespace Models.Messages
{
    public class ListViewScrolledMessage : MvxMessage
    {
        #region Constructor

        public ListViewScrolledMessage(object sender, bool isScrolled) : base(sender)
        {
            IsScrolled = isScrolled;
        }
        #endregion

        #region Properties
        public bool IsScrolled { get; set; }
		#endregion
    }
}
