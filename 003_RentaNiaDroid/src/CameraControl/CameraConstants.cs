namespace RentaNia.Droid.CameraControl
{
	public class CameraConstants
	{
        /** Max preview width that is guaranteed by Camera2 API */
	    public const int MaxPreviewWidth = 1920;
	    /** Max preview height that is guaranteed by Camera2 API */
	    public const int MaxPreviewHeight = 1080;	    
	    /** Camera state: Showing camera preview. */
	    public const int StatePreview = 0;
	    /** Camera state: Waiting for the focus to be locked. */
	    public const int StateWaitingLock = 1;
	    /** Camera state: Waiting for the exposure to be precapture state. */
	    public const int StateWaitingPrecapture = 2;
	    /** Camera state: Waiting for the exposure state to be something other than precapture. */
	    public const int StateWaitingNonPrecapture = 3;
	    /** Camera state: Picture was taken. */
	    public const int StatePicktureTaken = 4;
	    
	    /** min abailable zoom coefficient */
	    public const int MinZoom = 1;
	    /** the number of pointers that should be used to perform the pinch zoom */
	    public const int PointersCountForPinchZoom = 2;
	    /** the number of pointers that should be used to perform the change focus */
	    public const int PointersCountForFocus = 1;

	    /** picture quality */
	    public const int PhotoQuality = 100;
	    /// <summary>
	    /// These sizes suit a focus-area space running from -1000 to 1000. The limit is its
	    /// half-width and the max its full span.
	    /// </summary>
	    public const int FocusAreaSize = 300;
	    public const int FocusAreaSizeLimit = 1000;
	    public const int FocusAreaSizeMax = 2000;
	    public const int FocusAreaWeight = 800;
        /// <summary>
        /// Minimum change of pinch span in pixels, per scale event, before one zoom step is taken.
        /// </summary>
        public const int MinSpanDifference = 5;
        public const int DisplayOrientation = 90;
        public const int MaxDisplayOrientation = 360;
        /// <summary>
        /// About 4:3, since 4 / 3 ≈ 1.333.
        /// </summary>
        public const double SizeRatio = 1.33;
    }
}
