/*
 * MvvmCross messenger message carrying a scanned QR code as text, set after construction.
 */
using MvvmCross.Plugin.Messenger;

namespace Models.Messages
{
    public class QrCodeScannedMessage : MvxMessage
  	{
        #region Constructor

        public QrCodeScannedMessage (object sender) : base(sender)
		{
		}
		#endregion

		#region Properties
		public string QrCode { get;set; }
		#endregion
	}
}
