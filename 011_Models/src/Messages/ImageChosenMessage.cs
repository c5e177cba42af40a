/*
 * MvvmCross messenger message carrying the path of a chosen image and its ImageCategory, both set
 * after construction.
 */
using Models.Service;
using MvvmCross.Plugin.Messenger;

namespace Models.Messages
{
    public class ImageChosenMessage : MvxMessage
  	{
        #region Constructor
        public ImageChosenMessage (object sender) : base (sender)
		{
		}
		#endregion

		#region Properties
		public string Path { get; set; }

        public ImageCategory Category { get; set; }
		#endregion
	}
}
