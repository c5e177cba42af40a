// Stands in for Mono.Android's Android.Hardware (legacy Camera), Android.Hardware.Camera2 (+ .Params) and Android.Media (ImageReader,
// Image, ExifInterface), and for the phone's camera, a device: one back camera (id 0, no front camera) that opens, previews and
// captures through either API; what it captures is a blank frame, of the size and format the code asked for (a JPEG).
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

    // The legacy API: callbacks come on the looper of the thread that opened the camera (else the main one), as on Android.
    public class Camera : Java.Lang.Object
    {
        private readonly Handler handler = new Handler(Looper.MyLooper() ?? Looper.MainLooper);
        private Parameters parameters = new Parameters();

        private Camera()
        {
        }

        public static int NumberOfCameras => 1;

        public static Camera Open(int cameraId) => cameraId == 0 ? new Camera() : throw new Java.Lang.RuntimeException("Fail to connect to camera service");

        /// <summary>
        /// GetParameters hands back the camera's own Parameters object, so edits to it take effect
        /// without SetParameters. On Android each call returns a new copy, and changes apply only
        /// through setParameters.
        /// </summary>
        public Parameters GetParameters() => parameters;
        public void SetParameters(Parameters @params) => parameters = @params;
        /// <summary>
        /// Orientation, preview, lock and release do nothing in this stub. No frames are drawn, and
        /// TakePicture still works after Release, where Android throws a RuntimeException.
        /// </summary>
        public void SetDisplayOrientation(int degrees) { }
        public void SetPreviewTexture(SurfaceTexture surfaceTexture) { }
        public void StartPreview() { }
        public void StopPreview() { }
        public void Lock() { }
        public void Release() { }

        /// <summary>
        /// The raw callback is never called here, while Android calls it, with null data when no
        /// raw buffer is set.
        /// </summary>
        public void TakePicture(IShutterCallback shutter, IPictureCallback raw, IPictureCallback jpeg)
        {
            var size = parameters.PictureSize;
            handler.Post(() =>
            {
                shutter?.OnShutter();
                jpeg?.OnPictureTaken(Bitmap.BlankJpeg(size.Width, size.Height), this);
            });
        }

        /// <summary>
        /// Autofocus always reports success in this stub; on Android the callback may report false.
        /// </summary>
        public void AutoFocus(IAutoFocusCallback cb) => handler.Post(() => cb.OnAutoFocus(true, this));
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

            public IList<string> SupportedFlashModes { get; } = new List<string> { FlashModeAuto, FlashModeOff };
            public IList<string> SupportedFocusModes { get; } = new List<string> { FocusModeAuto, FocusModeContinuousPicture, FocusModeMacro };
            public IList<Size> SupportedPreviewSizes { get; } = new List<Size> { new Size(1920, 1080), new Size(1280, 720), new Size(640, 480) };
            public IList<Size> SupportedPictureSizes { get; } = new List<Size> { new Size(4000, 3000), new Size(1920, 1080), new Size(1280, 960) };
            public IList<Area> FocusAreas { get; set; }
            public IList<Area> MeteringAreas { get; set; }
            public int MaxNumFocusAreas { get; set; } = 1;
            public int MaxZoom { get; set; } = 40;
            public int Zoom { get; set; }
            public int JpegQuality { get; set; }
            public string FlashMode { get; set; } = FlashModeOff;
            public string FocusMode { get; set; } = FocusModeAuto;
            internal Size PictureSize { get; private set; } = new Size(4000, 3000);

            /// <summary>
            /// SetPreviewSize ignores its arguments, and SetPictureSize keeps any size, even one
            /// missing from the supported lists. Android stores both and rejects unsupported values
            /// when the parameters are set.
            /// </summary>
            public void SetPreviewSize(int width, int height) { }
            public void SetPictureSize(int width, int height) => PictureSize = new Size(width, height);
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

    // The phone's cameras: the back camera "0"; another id is no camera.
    public class CameraManager : Java.Lang.Object
    {
        public string[] GetCameraIdList() => new[] { "0" };

        public CameraCharacteristics GetCameraCharacteristics(string cameraId)
            => cameraId == "0" ? CameraCharacteristics.BackCamera : throw new CameraAccessException($"No camera {cameraId}");

        /// <summary>
        /// No CAMERA permission is checked here, unlike Android, which throws SecurityException
        /// without it; OnDisconnected and OnError are never called.
        /// </summary>
        public void OpenCamera(string cameraId, CameraDevice.StateCallback callback, Handler handler)
        {
            GetCameraCharacteristics(cameraId);
            var camera = new BackCamera();
            On(handler, () => callback.OnOpened(camera));
        }

        // Where a callback runs: on the handler given, else on the calling thread's looper (the main one if it has none).
        internal static void On(Handler handler, Action action) => (handler ?? new Handler(Looper.MyLooper() ?? Looper.MainLooper)).Post(action);

        // Once closed, the camera and its sessions capture nothing more and call back no more.
        private sealed class BackCamera : CameraDevice
        {
            internal bool IsClosed { get; private set; }

            public override void Close() => IsClosed = true;

            public override CaptureRequest.Builder CreateCaptureRequest(CameraTemplate templateType) => new CaptureRequest.Builder();

            /// <summary>
            /// The outputs go unchecked and OnConfigureFailed is never called. An earlier session
            /// also stays usable, whereas on Android creating a new session closes the one before
            /// it.
            /// </summary>
            public override void CreateCaptureSession(IList<Surface> outputs, CameraCaptureSession.StateCallback callback, Handler handler)
            {
                var session = new Session(this, outputs);
                On(handler, () =>
                {
                    if (!IsClosed)
                        callback.OnConfigured(session);
                });
            }
        }

        // A capture focuses at once (an autofocus trigger locks it) with the exposure settled, and puts a blank frame in each image
        // reader it targets; repeating (preview) requests only feed the texture, so their results are not reported.
        private sealed class Session : CameraCaptureSession
        {
            private readonly BackCamera camera;
            private readonly IList<Surface> outputs;
            private bool closed;
            private int sequence;

            public Session(BackCamera camera, IList<Surface> outputs)
            {
                this.camera = camera;
                this.outputs = outputs;
            }

            private bool IsClosed => closed || camera.IsClosed;

            /// <summary>
            /// Targets that are not among the session's outputs are skipped silently here, where
            /// Android throws IllegalArgumentException. A closed session throws
            /// CameraAccessException in this stub but IllegalStateException on Android.
            /// </summary>
            public override int Capture(CaptureRequest request, CaptureCallback listener, Handler handler)
            {
                if (IsClosed)
                    throw new CameraAccessException("The capture session is closed");
                var trigger = request.Get(CaptureRequest.ControlAfTrigger);
                var result = new TotalCaptureResult(trigger != null && (int)trigger == (int)ControlAFTrigger.Start ? ControlAFState.FocusedLocked : ControlAFState.Inactive, ControlAEState.Converged);
                foreach (var target in request.Targets)
                    if (target.Reader != null && outputs.Contains(target))
                        target.Reader.Capture();
                On(handler, () =>
                {
                    if (!camera.IsClosed)
                        listener?.OnCaptureCompleted(this, request, result);
                });
                return ++sequence;
            }

            public override int SetRepeatingRequest(CaptureRequest request, CaptureCallback listener, Handler handler)
            {
                if (IsClosed)
                    throw new CameraAccessException("The capture session is closed");
                return ++sequence;
            }

            public override void StopRepeating()
            {
            }

            public override void Close() => closed = true;
        }
    }

    public sealed class CameraCharacteristics : Java.Lang.Object
    {
        private readonly Dictionary<Key, Java.Lang.Object> values;

        private CameraCharacteristics(Dictionary<Key, Java.Lang.Object> values) => this.values = values;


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

        // A phone's back camera: full Camera2 support, a flash, a 4:3 sensor turned 90 degrees, 4x digital zoom.
        internal static CameraCharacteristics BackCamera { get; } = new CameraCharacteristics(new Dictionary<Key, Java.Lang.Object>
        {
            [InfoSupportedHardwareLevel] = (int)Camera2.InfoSupportedHardwareLevel.Full,
            [LensFacing] = (int)Camera2.LensFacing.Back,
            [FlashInfoAvailable] = true,
            [SensorOrientation] = 90,
            [SensorInfoActiveArraySize] = new Rect(0, 0, 4000, 3000),
            [ScalerAvailableMaxDigitalZoom] = 4f,
            [ScalerStreamConfigurationMap] = new Params.StreamConfigurationMap(new Android.Util.Size(1920, 1080), new Android.Util.Size(1440, 1080), new Android.Util.Size(1280, 720), new Android.Util.Size(640, 480)),
            [ControlAeAvailableModes] = new Java.Lang.Object(new[] { (int)ControlAEMode.Off, (int)ControlAEMode.On, (int)ControlAEMode.OnAutoFlash }),
            [ControlAfAvailableModes] = new Java.Lang.Object(new[] { (int)ControlAFMode.Off, (int)ControlAFMode.Auto, (int)ControlAFMode.ContinuousPicture }),
            [ControlAwbAvailableModes] = new Java.Lang.Object(new[] { (int)ControlAwbMode.Off, (int)ControlAwbMode.Auto }),
        });

        public Java.Lang.Object Get(Key key) => values.TryGetValue(key, out var value) ? value : null;

        public sealed class Key : Java.Lang.Object
        {
        }
    }

    public class CaptureRequest : Java.Lang.Object
    {
        private readonly Dictionary<Key, Java.Lang.Object> values;

        private CaptureRequest(Dictionary<Key, Java.Lang.Object> values, List<Surface> targets)
        {
            this.values = values;
            Targets = targets;
        }

        internal IReadOnlyList<Surface> Targets { get; }

        internal Java.Lang.Object Get(Key key) => values.TryGetValue(key, out var value) ? value : null;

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
            private readonly List<Surface> targets = new List<Surface>();

            public void Set(Key key, Java.Lang.Object value) => values[key] = value;

            public Java.Lang.Object Get(Key key) => values.TryGetValue(key, out var value) ? value : null;

            public void AddTarget(Surface outputTarget)
            {
                if (!targets.Contains(outputTarget))
                    targets.Add(outputTarget);
            }

            public CaptureRequest Build() => new CaptureRequest(new Dictionary<Key, Java.Lang.Object>(values), new List<Surface>(targets));
        }
    }

    public class CaptureResult : Java.Lang.Object
    {
        public static Key ControlAeState { get; } = new Key();
        public static Key ControlAfState { get; } = new Key();

        private protected ControlAFState AfState;
        private protected ControlAEState AeState;

        /// <summary>
        /// Only the autofocus and exposure states have values in this stub, and every other key
        /// gives null, while Android fills in many more result keys.
        /// </summary>
        public Java.Lang.Object Get(Key key) => key == ControlAfState ? (int)AfState : key == ControlAeState ? (Java.Lang.Object)(int)AeState : null;

        public sealed class Key : Java.Lang.Object
        {
        }
    }

    public sealed class TotalCaptureResult : CaptureResult
    {
        internal TotalCaptureResult(ControlAFState afState, ControlAEState aeState)
        {
            AfState = afState;
            AeState = aeState;
        }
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
        private readonly Android.Util.Size[] sizes;

        internal StreamConfigurationMap(params Android.Util.Size[] sizes) => this.sizes = sizes;

        /// <summary>
        /// The class argument is ignored, so every output class gets the same four sizes, while
        /// Android answers per class and gives null for a class it cannot output.
        /// </summary>
        public Android.Util.Size[] GetOutputSizes(Java.Lang.Class klass) => (Android.Util.Size[])sizes.Clone();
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

    // Takes the frames a capture puts in its surface and hands them out as images; its listener hears of each on its handler.
    public class ImageReader : Java.Lang.Object
    {
        private readonly Queue<Image> images = new Queue<Image>();
        private readonly int width;
        private readonly int height;
        private IOnImageAvailableListener listener;
        private Handler handler;

        private ImageReader(int width, int height)
        {
            this.width = width;
            this.height = height;
            Surface = new Surface(this);
        }

        public Surface Surface { get; }

        // Only JPEG (the one format the camera code asks for) is produced.
        public static ImageReader NewInstance(int width, int height, ImageFormatType format, int maxImages)
            => format == ImageFormatType.Jpeg ? new ImageReader(width, height) : throw new ArgumentException($"Unsupported format {format}");

        public void SetOnImageAvailableListener(IOnImageAvailableListener listener, Handler handler)
        {
            this.listener = listener;
            this.handler = handler;
        }

        /// <summary>
        /// No maxImages limit is kept in this stub: images queue without bound, and closing one
        /// frees nothing. Android throws IllegalStateException once maxImages images are acquired
        /// and not closed.
        /// </summary>
        public Image AcquireNextImage()
        {
            lock (images)
                return images.Count > 0 ? images.Dequeue() : null;
        }

        public void Close()
        {
            lock (images)
                images.Clear();
            listener = null;
        }

        internal void Capture()
        {
            lock (images)
                images.Enqueue(new JpegImage(Bitmap.BlankJpeg(width, height)));
            var current = listener;
            if (current != null)
                Android.Hardware.Camera2.CameraManager.On(handler, () => current.OnImageAvailable(this));
        }

        private sealed class JpegImage : Image
        {
            private readonly byte[] data;

            public JpegImage(byte[] data) => this.data = data;

            public override Plane[] GetPlanes() => new Plane[] { new JpegPlane(data) };

            public override void Close()
            {
            }

            private sealed class JpegPlane : Plane
            {
                private readonly byte[] data;

                public JpegPlane(byte[] data) => this.data = data;

                public override Java.Nio.ByteBuffer Buffer => new Java.Nio.ByteBuffer(data);
            }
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

        /// <summary>
        /// Writes nothing back in this stub; Android's saveAttributes rewrites the file with the
        /// tags that were set.
        /// </summary>
        public void SaveAttributes()
        {
        }
    }
}
