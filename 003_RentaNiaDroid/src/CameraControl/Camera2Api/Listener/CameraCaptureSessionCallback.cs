using Android.Hardware.Camera2;

namespace RentaNia.Droid.CameraControl.Camera2Api.Listener
{
    /// <summary>
    /// The preview session CreateCameraPreviewSession asked for: once configured it is kept and
    /// the preview starts, unless the camera was closed meanwhile.
    /// </summary>
    public class CameraCaptureSessionCallback : CameraCaptureSession.StateCallback
    {
        private readonly Camera2ApiService owner;

        public CameraCaptureSessionCallback(Camera2ApiService owner)
        {
            this.owner = owner;
        }

        public override void OnConfigured(CameraCaptureSession session)
        {
            if (owner.CameraDevice == null)
            {
                return;
            }

            owner.CaptureSession = session;
            owner.StartPreview();
        }

        public override void OnConfigureFailed(CameraCaptureSession session)
        {
            owner.LogError("Failed to configure the camera preview session");
        }
    }
}
