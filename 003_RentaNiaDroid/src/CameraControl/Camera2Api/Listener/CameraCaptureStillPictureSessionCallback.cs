using Android.Hardware.Camera2;

namespace RentaNia.Droid.CameraControl.Camera2Api.Listener
{
    /// <summary>
    /// The still capture is done: the focus is unlocked and the preview, stopped for the capture,
    /// starts again.
    /// </summary>
    public class CameraCaptureStillPictureSessionCallback : CameraCaptureSession.CaptureCallback
    {
        private readonly Camera2ApiService owner;

        public CameraCaptureStillPictureSessionCallback(Camera2ApiService owner)
        {
            this.owner = owner;
        }

        public override void OnCaptureCompleted(CameraCaptureSession session, CaptureRequest request, TotalCaptureResult result)
        {
            owner.UnlockFocus();
            owner.StartPreview();
        }
    }
}
