using System.Threading.Tasks;
using Android.Views;

namespace RentaNia.Droid.CameraControl
{
    /// <summary>
    /// A camera shown in the camera page's texture view (Camera2 or legacy, from
    /// CameraServiceFactory): the view's touches go to it, the page drives it.
    /// </summary>
    public interface ICameraService : View.IOnTouchListener
    {
        CameraOrientationInfo CameraOrientationInfo { get; set; }

        void CloseCamera();

        void HandleFocus(MotionEvent motionEvent);

        void HandleZoom(bool isZoomIn);

        void PrepareAndStartCamera();

        Task TakePhoto();

        void ToggleCamera(int cameraType);

        void ToggleFlash(bool isEnabled);

        void UpdateOrientation();
    }
}
