/*
 * MvvmCross messenger message carrying the file path of a taken image, set after construction.
 */
using MvvmCross.Plugin.Messenger;

namespace Models.Messages
{
    public class ImageTakenMessage : MvxMessage
    {
        #region Constructor
        public ImageTakenMessage(object sender) : base(sender)
        {
        }
		#endregion

		#region Properties
		public string Path { get; set; }
		#endregion
    }
}
