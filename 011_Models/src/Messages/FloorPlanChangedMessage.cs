/*
 * MvvmCross messenger message announcing a floor plan change; the file name is given at
 * construction and stays settable.
 */
using MvvmCross.Plugin.Messenger;

namespace Models.Messages
{
    public class FloorPlanChangedMessage : MvxMessage
    {
        #region Constructor
        public FloorPlanChangedMessage(object sender, string floorPlanFileName) : base(sender)
        {
            FloorPlanFileName = floorPlanFileName;
        }
		#endregion

		#region Properties
		public string FloorPlanFileName { get; set; }
		#endregion
    }
}
