// Stands in for Mono.Android's Android.Hardware (legacy Camera), Android.Hardware.Camera2 (+ .Params) and Android.Media (ImageReader,
// Image, ExifInterface): this machine has no camera, so opening one fails as on a device without it; the rest is inert.
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Hardware
{
    public enum CameraFacing
    {
        Back = 0,
        Front = 1
    }

    public class Camera : Java.Lang.Object
    {
        private Camera()
        {
        }

        public static int NumberOfCameras => 0;

        public static Camera Open(int cameraId) => throw new Java.Lang.RuntimeException("Fail to connect to camera service");

        public Parameters GetParameters() => new Parameters();
        public void SetParameters(Parameters @params) { }
        public void SetDisplayOrientation(int degrees) { }
        public void SetPreviewTexture(SurfaceTexture surfaceTexture) { }
        public void StartPreview() { }
        public void StopPreview() { }
        public void Lock() { }
        public void Release() { }
        public void TakePicture(IShutterCallback shutter, IPictureCallback raw, IPictureCallback jpeg) { }
        public void AutoFocus(IAutoFocusCallback cb) { }
        public void CancelAutoFocus() { }

        public interface IShutterCallback : IJavaObject
        {
            void OnShutter();
        }

        public interface IPictureCallback : IJavaObject
        {
            void OnPictureTaken(byte[] data, Camera camera);
        }

        public interface IAutoFocusCallback : IJavaObject
        {
            void OnAutoFocus(bool success, Camera camera);
        }

        public class Size : Java.Lang.Object
        {
            public Size(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }

        public class Area : Java.Lang.Object
        {
            public Area(Rect rect, int weight)
            {
                Rect = rect;
                Weight = weight;
            }

            public Rect Rect { get; set; }

            public int Weight { get; set; }
        }

        public class Parameters : Java.Lang.Object
        {
            public const string FocusModeAuto = "auto";
            public const string FocusModeContinuousPicture = "continuous-picture";
            public const string FocusModeMacro = "macro";
            public const string FlashModeAuto = "auto";
            public const string FlashModeOff = "off";

            public IList<string> SupportedFlashModes { get; } = new List<string>();
            public IList<string> SupportedFocusModes { get; } = new List<string>();
            public IList<Size> SupportedPreviewSizes { get; } = new List<Size>();
            public IList<Size> SupportedPictureSizes { get; } = new List<Size>();
            public IList<Area> FocusAreas { get; set; }
            public IList<Area> MeteringAreas { get; set; }
            public int MaxNumFocusAreas { get; set; }
            public int MaxZoom { get; set; }
            public int Zoom { get; set; }
            public int JpegQuality { get; set; }
            public string FlashMode { get; set; }
            public string FocusMode { get; set; }

            public void SetPreviewSize(int width, int height) { }
            public void SetPictureSize(int width, int height) { }
        }
    }
}

namespace Android.Hardware.Camera2
{
    public enum CameraTemplate
    {
        Preview = 1,
        StillCapture = 2
    }

    public enum CameraError
    {
        CameraInUse = 1,
        MaxCamerasInUse = 2,
        CameraDisabled = 3,
        CameraDevice = 4,
        CameraService = 5
    }

    public enum ControlAEPrecaptureTrigger { Idle = 0, Start = 1, Cancel = 2 }
    public enum ControlAFMode { Off = 0, Auto = 1, Macro = 2, ContinuousVideo = 3, ContinuousPicture = 4, Edof = 5 }
    public enum ControlAFTrigger { Idle = 0, Start = 1, Cancel = 2 }
    public enum ControlAFState { Inactive = 0, PassiveScan = 1, PassiveFocused = 2, ActiveScan = 3, FocusedLocked = 4, NotFocusedLocked = 5, PassiveUnfocused = 6 }
    public enum ControlAEMode { Off = 0, On = 1, OnAutoFlash = 2, OnAlwaysFlash = 3, OnAutoFlashRedeye = 4 }
    public enum ControlAEState { Inactive = 0, Searching = 1, Converged = 2, Locked = 3, FlashRequired = 4, Precapture = 5 }
    public enum ControlAwbMode { Off = 0, Auto = 1, Incandescent = 2, Fluorescent = 3, WarmFluorescent = 4, Daylight = 5, CloudyDaylight = 6, Twilight = 7, Shade = 8 }
    public enum FlashMode { Off = 0, Single = 1, Torch = 2 }
    public enum InfoSupportedHardwareLevel { Limited = 0, Full = 1, Legacy = 2, Level3 = 3, External = 4 }
    public enum LensFacing { Front = 0, Back = 1, External = 2 }

    public class CameraAccessException : Android.Util.AndroidException
    {
        public CameraAccessException(string message) : base(message)
        {
        }
    }

    // No camera here: there is no camera id, and asking for one fails.
    public class CameraManager : Java.Lang.Object
    {
        public string[] GetCameraIdList() => Array.Empty<string>();

        public CameraCharacteristics GetCameraCharacteristics(string cameraId) => throw new CameraAccessException($"No camera {cameraId}");

        public void OpenCamera(string cameraId, CameraDevice.StateCallback callback, Handler handler) => throw new CameraAccessException($"No camera {cameraId}");
    }

    public sealed class CameraCharacteristics : Java.Lang.Object
    {
        private CameraCharacteristics()
        {
        }

        public static Key ControlAeAvailableModes { get; } = new Key();
        public static Key ControlAfAvailableModes { get; } = new Key();
        public static Key ControlAwbAvailableModes { get; } = new Key();
        public static Key FlashInfoAvailable { get; } = new Key();
        public static Key InfoSupportedHardwareLevel { get; } = new Key();
        public static Key LensFacing { get; } = new Key();
        public static Key ScalerAvailableMaxDigitalZoom { get; } = new Key();
        public static Key ScalerStreamConfigurationMap { get; } = new Key();
        public static Key SensorInfoActiveArraySize { get; } = new Key();
        public static Key SensorOrientation { get; } = new Key();

        public Java.Lang.Object Get(Key key) => null;

        public sealed class Key : Java.Lang.Object
        {
        }
    }

    public class CaptureRequest : Java.Lang.Object
    {
        public static Key ControlAeMode { get; } = new Key();
        public static Key ControlAePrecaptureTrigger { get; } = new Key();
        public static Key ControlAeRegions { get; } = new Key();
        public static Key ControlAfMode { get; } = new Key();
        public static Key ControlAfRegions { get; } = new Key();
        public static Key ControlAfTrigger { get; } = new Key();
        public static Key FlashMode { get; } = new Key();
        public static Key JpegOrientation { get; } = new Key();
        public static Key ScalerCropRegion { get; } = new Key();

        public sealed class Key : Java.Lang.Object
        {
        }

        public sealed class Builder : Java.Lang.Object
        {
            private readonly Dictionary<Key, Java.Lang.Object> values = new Dictionary<Key, Java.Lang.Object>();

            public void Set(Key key, Java.Lang.Object value) => values[key] = value;

            public Java.Lang.Object Get(Key key) => values.TryGetValue(key, out var value) ? value : null;

            public void AddTarget(Surface outputTarget)
            {
            }

            public CaptureRequest Build() => new CaptureRequest();
        }
    }

    public class CaptureResult : Java.Lang.Object
    {
        public static Key ControlAeState { get; } = new Key();
        public static Key ControlAfState { get; } = new Key();

        public Java.Lang.Object Get(Key key) => null;

        public sealed class Key : Java.Lang.Object
        {
        }
    }

    public sealed class TotalCaptureResult : CaptureResult
    {
    }

    public abstract class CameraCaptureSession : Java.Lang.Object
    {
        public abstract int Capture(CaptureRequest request, CaptureCallback listener, Handler handler);
        public abstract int SetRepeatingRequest(CaptureRequest request, CaptureCallback listener, Handler handler);
        public abstract void StopRepeating();
        public abstract void Close();

        public abstract class CaptureCallback : Java.Lang.Object
        {
            public virtual void OnCaptureProgressed(CameraCaptureSession session, CaptureRequest request, CaptureResult partialResult)
            {
            }

            public virtual void OnCaptureCompleted(CameraCaptureSession session, CaptureRequest request, TotalCaptureResult result)
            {
            }
        }

        public abstract class StateCallback : Java.Lang.Object
        {
            public abstract void OnConfigured(CameraCaptureSession session);
            public abstract void OnConfigureFailed(CameraCaptureSession session);
        }
    }

    public abstract class CameraDevice : Java.Lang.Object
    {
        public abstract void Close();
        public abstract CaptureRequest.Builder CreateCaptureRequest(CameraTemplate templateType);
        public abstract void CreateCaptureSession(IList<Surface> outputs, CameraCaptureSession.StateCallback callback, Handler handler);

        public abstract class StateCallback : Java.Lang.Object
        {
            public abstract void OnOpened(CameraDevice camera);
            public abstract void OnDisconnected(CameraDevice camera);
            public abstract void OnError(CameraDevice camera, CameraError error);
        }
    }
}

namespace Android.Hardware.Camera2.Params
{
    public sealed class StreamConfigurationMap : Java.Lang.Object
    {
        public Android.Util.Size[] GetOutputSizes(Java.Lang.Class klass) => Array.Empty<Android.Util.Size>();
    }

    public sealed class MeteringRectangle : Java.Lang.Object
    {
        public const int MeteringWeightMax = 1000;

        public MeteringRectangle(Rect rect, int meteringWeight)
        {
            Rect = rect;
            MeteringWeight = meteringWeight;
        }

        public MeteringRectangle(int x, int y, int width, int height, int meteringWeight) : this(new Rect(x, y, x + width, y + height), meteringWeight)
        {
        }

        public Rect Rect { get; }

        public int MeteringWeight { get; }
    }
}

namespace Android.Media
{
    // EXIF orientation values.
    public enum Orientation
    {
        Undefined = 0,
        Normal = 1,
        FlipHorizontal = 2,
        Rotate180 = 3,
        FlipVertical = 4,
        Transpose = 5,
        Rotate90 = 6,
        Transverse = 7,
        Rotate270 = 8
    }

    public class ImageReader : Java.Lang.Object
    {
        private ImageReader()
        {
        }

        public Surface Surface { get; } = new Surface(null);

        public static ImageReader NewInstance(int width, int height, ImageFormatType format, int maxImages) => new ImageReader();

        public void SetOnImageAvailableListener(IOnImageAvailableListener listener, Handler handler)
        {
        }

        public Image AcquireNextImage() => null;

        public void Close()
        {
        }

        public interface IOnImageAvailableListener : IJavaObject
        {
            void OnImageAvailable(ImageReader reader);
        }
    }

    public abstract class Image : Java.Lang.Object
    {
        public abstract Plane[] GetPlanes();

        public abstract void Close();

        public abstract class Plane : Java.Lang.Object
        {
            public abstract Java.Nio.ByteBuffer Buffer { get; }
        }
    }

    // EXIF tags are not read here: every tag has its default value.
    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";

        private readonly Dictionary<string, string> attributes = new Dictionary<string, string>();

        public ExifInterface(string filename)
        {
        }

        public int GetAttributeInt(string tag, int defaultValue)
            => attributes.TryGetValue(tag, out var value) && int.TryParse(value, out var number) ? number : defaultValue;

        public void SetAttribute(string tag, string value) => attributes[tag] = value;

        public void SaveAttributes()
        {
        }
    }
}
