/*
 * Forwards each confirmed single tap to the assigned camera service for focusing. It always
 * reports the tap as handled.
 */
using Android.Views;

namespace RentaNia.Droid.CameraControl
{
	public class CameraTapGestureListener : GestureDetector.SimpleOnGestureListener
	{
        public ICameraService CameraService { set; get; }
		    
	    public override bool OnSingleTapConfirmed(MotionEvent motionEvent)
		{	
			CameraService?.HandleFocus(motionEvent);

            return true;
		}
    }
}
