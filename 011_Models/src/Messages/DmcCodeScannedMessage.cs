/*
 * MvvmCross messenger message carrying a scanned DMC code as text, set after construction.
 */
using MvvmCross.Plugin.Messenger;

namespace Models.Messages
{
    public class DmcCodeScannedMessage : MvxMessage
    {
        #region Constructor

        public DmcCodeScannedMessage(object sender) : base(sender)
        {
        }
        #endregion

        #region Properties
        public string DmcCode { get;set; }
		#endregion
    }
}
