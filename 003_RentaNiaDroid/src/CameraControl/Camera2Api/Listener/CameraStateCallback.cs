using Android.Hardware.Camera2;

namespace RentaNia.Droid.CameraControl.Camera2Api.Listener
{
    /// <summary>
    /// The camera device's state: each callback hands back the open/close permit that
    /// PrepareAndStartCamera took; an opened camera gets its preview session, a lost one is
    /// closed, and on an error the camera page closes too.
    /// </summary>
    public class CameraStateCallback : CameraDevice.StateCallback
    {
        private readonly Camera2ApiService owner;

        public CameraStateCallback(Camera2ApiService owner)
        {
            this.owner = owner;
        }

        public override void OnOpened(CameraDevice camera)
        {
            owner.CameraOpenCloseLock.Release();
            owner.CameraDevice = camera;
            owner.CreateCameraPreviewSession();
        }

        public override void OnDisconnected(CameraDevice camera)
        {
            owner.CameraOpenCloseLock.Release();
            camera.Close();
            owner.CameraDevice = null;
        }

        public override void OnError(CameraDevice camera, CameraError error)
        {
            owner.CameraOpenCloseLock.Release();
            camera.Close();
            owner.CameraDevice = null;
            owner.LogError($"Camera device error {error}");
            owner.Close();
        }
    }
}
