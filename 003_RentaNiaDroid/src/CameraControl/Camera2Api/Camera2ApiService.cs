/*
 * Drives one Android Camera2 camera for a photo screen: it opens the device on a background
 * handler thread, previews into a texture view, handles pinch zoom and tap focus, and saves JPEG
 * stills that are rotated by EXIF and passed to a command. PrepareAndStartCamera must run first,
 * because it starts the handler thread and builds the preview size and the single-image reader
 * that CreateCameraPreviewSession and the listener rely on. A photo starts in TakePhoto, which
 * makes a fresh TaskCompletionSource and calls LockFocus. RunPrecaptureSequence,
 * CaptureStillPicture and UnlockFocus are public steps for the capture callbacks to call next.
 * OnImageAvailable or any failure path completes the task, and CameraOpenCloseLock keeps opening
 * and closing from overlapping.
 */
namespace RentaNia.Droid.CameraControl.Camera2Api
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using Android;
    using Android.App;
    using Android.Content;
    using Android.Graphics;
    using Android.Hardware.Camera2;
    using Android.Hardware.Camera2.Params;
    using Android.Media;
    using Android.OS;
    using Android.Runtime;
    using Android.Util;
    using Android.Views;
    using RentaNia.Droid.CameraControl.Camera2Api.Listener;
    using RentaNia.Droid.Extensions;
    using RentaNia.Extensions;
    using Java.Util.Concurrent;
    using MvvmCross.Commands;
    using MvvmCross.Logging;
    using Xamarin.Essentials;
    using TaskCompletionSource = System.Threading.Tasks.TaskCompletionSource<bool>;

    /// <summary>
    /// Registers itself as the image reader's listener, so JPEG frames arrive in OnImageAvailable.
    /// As a touch listener it sends gestures to the zoom and focus handlers.
    /// </summary>
    public class Camera2ApiService : CommonCameraService, ImageReader.IOnImageAvailableListener, View.IOnTouchListener
    {
        /// <summary>
        /// EXIF tag names used to record the width and height after rotation, swapped for quarter
        /// turns.
        /// </summary>
        private const string TagPixelXDimension = "PixelXDimension";
        private const string TagPixelYDimension = "PixelYDimension";
        private const string Camera2ApiServiceName = nameof(Camera2ApiService);

        /// <summary>
        /// Passed to CameraManager.OpenCamera. It receives the this reference, so it can reach the
        /// public fields and methods.
        /// </summary>
        private CameraStateCallback mStateCallback;
        /// <summary>
        /// Owns the looper behind BackgroundHandler. It is rebuilt on every PrepareAndStartCamera
        /// and quit in CloseCamera.
        /// </summary>
        private HandlerThread mBackgroundThread;
        /// <summary>
        /// Read from FlashInfoAvailable in SetUpCameraOutputs. When it is false, SetFlash leaves
        /// every request untouched.
        /// </summary>
        private bool mFlashSupported;
        /// <summary>
        /// JPEG reader sized to the preview size with room for one image. Each image must be closed
        /// before the next can be acquired.
        /// </summary>
        private ImageReader imageReader;
        /// <summary>
        /// Created lazily on the first still capture and reused for later ones. CloseCamera drops
        /// it, so a reopened device gets a new one.
        /// </summary>
        private CaptureRequest.Builder stillCaptureBuilder;
        private AutoFitTextureView mTextureView;

        /// <summary>
        /// Used as the camera id string through ToString. The value 0 enables pinch zoom in
        /// OnTouch, and 1 enables the orientation fallback in GetRotation.
        /// </summary>
        private int cameraType;
        private bool isFlashEnabled;
        /// <summary>
        /// Digital zoom factor. HandleZoom keeps it between 1 and the sensor maximum, and ResetZoom
        /// sets it back to 1.
        /// </summary>
        private double zoomLevel = 1.0;
        private IMvxCommand<string> takeImageCommand;
        private IMvxAsyncCommand closeCommand;
        private Activity activity;
        /// <summary>
        /// Crop region shared by the preview and still requests, so a photo is framed like the
        /// zoomed preview.
        /// </summary>
        private Rect zoom;
        /// <summary>
        /// Metering area from the last tap. It is reused for both the AF and AE regions of later
        /// still captures.
        /// </summary>
        private MeteringRectangle[] afRegions;
        private ScaleGestureDetector scaleGestureDetector;
        private GestureDetector gestureDetector;
        /// <summary>
        /// Awaited by TakePhoto. The await ends only when OnImageAvailable finishes or a failure
        /// path in LockFocus or CaptureStillPicture sets a result.
        /// </summary>
        private TaskCompletionSource photoTakenTaskCompletionSource;
        /// <summary>
        /// Single permit that serialises camera open and close. It is public, so code outside these
        /// methods can release it.
        /// </summary>
        public Semaphore CameraOpenCloseLock = new Semaphore(1);

        public Camera2ApiService(
            AutoFitTextureView mTextureView,
            IMvxCommand<string> takeImageCommand,
            Activity activity,
            IMvxAsyncCommand closeCommand,
            int cameraType)
        {
            this.mTextureView = mTextureView;
            this.takeImageCommand = takeImageCommand;
            this.closeCommand = closeCommand;
            this.activity = activity;
            this.cameraType = cameraType;
            // Both callbacks get this instance so they can call back into the public members
            // below.
            this.mStateCallback = new CameraStateCallback(this);
            this.CaptureCallback = new CameraCaptureListener(this);
            CameraOrientationHelper.Init();

            // Each gesture listener holds this service, so recognised pinch and tap gestures come
            // back as zoom and focus calls.
            this.scaleGestureDetector = new ScaleGestureDetector(this.activity, new CameraScaleGestureListener { CameraService = this });
            this.gestureDetector = new GestureDetector(this.activity, new CameraTapGestureListener { CameraService = this });
        }

        /// <summary>
        /// The methods here only read this session and clear it in CloseCamera. Every user checks
        /// it for null or catches the failure.
        /// </summary>
        public CameraCaptureSession CaptureSession;

        public CameraDevice CameraDevice;

        public Handler BackgroundHandler;

        public CaptureRequest.Builder PreviewRequestBuilder;

        public CameraCaptureListener CaptureCallback;

        /// <summary>
        /// Step marker for the photo sequence: 1 after the AF start trigger, 2 after the AE
        /// precapture trigger, and 0 after focus is unlocked.
        /// </summary>
        public int State;

        /// <summary>
        /// Picked by GetPreviewSize from the texture-capable output sizes. It also sizes the image
        /// reader, so still JPEGs have the preview's resolution.
        /// </summary>
        private Size mPreviewSize;

        /// <summary>
        /// Display rotation captured in LockFocus at the moment a photo starts. Orientation changes
        /// during the capture do not affect the front-camera rotation fallback.
        /// </summary>
        private SurfaceOrientation lockedOrientation;

        /// <summary>
        /// Aspect ratio tolerance given to the base class for preview size matching.
        /// </summary>
        protected override double AspectTolerance => 0.1;

        /// <summary>
        /// Releases the session first, then the device, then the reader, all while holding the
        /// open/close lock. The handler thread stops only after the lock is released. If the wait
        /// is interrupted, the close command runs so the screen can leave.
        /// </summary>
        public override void CloseCamera()
        {
            try
            {
                this.CameraOpenCloseLock.Acquire();
                if (this.CaptureSession != null)
                {
                    this.CaptureSession.Close();
                    this.CaptureSession = null;
                }

                if (this.CameraDevice != null)
                {
                    this.CameraDevice.Close();
                    this.CameraDevice = null;
                }

                if (this.imageReader != null)
                {
                    this.imageReader.Close();
                    this.imageReader = null;
                }

                if (this.stillCaptureBuilder != null)
                {
                    this.stillCaptureBuilder = null;
                }
            }
            catch (Java.Lang.InterruptedException e)
            {
                logger.ErrorException("Camera2ApiService CloseCamera. Interrupted while trying to lock camera closing.", e);
                this.closeCommand?.Execute();
            }
            catch (Exception e)
            {
                logger.ErrorException("Camera2ApiService Failed to close camera", e);
            }
            finally
            {
                this.CameraOpenCloseLock.Release();
            }

            // Runs outside the lock, because quitting the looper does not touch the camera objects
            // guarded above.
            this.StopBackgroundThread();
        }

        /// <summary>
        /// Closes the camera synchronously, then returns the close command's task. With no command
        /// it logs and returns an already completed task, so callers can always await.
        /// </summary>
        public Task Close()
        {
            this.CloseCamera();

            if (this.closeCommand == null)
            {
                logger.Error("closeCommand has not been assigned");
                return Task.CompletedTask;
            }

            return this.closeCommand.ExecuteAsync(null);
        }

        /// <summary>
        /// Chooses the exception overload only when an exception is given, so callbacks can log
        /// plain messages too.
        /// </summary>
        public void LogError(string error, Exception exception = null)
        {
            if (exception != null)
            {
                logger.ErrorException($"{Camera2ApiServiceName} LogError {error}", exception);
                return;
            }

            logger.Error($"{Camera2ApiServiceName} LogError {error}");
        }

        /// <summary>
        /// Sets the AE precapture trigger on the shared preview builder and marks State 2 before
        /// sending a single capture. CaptureCallback then sees results in the new state on the
        /// background handler.
        /// </summary>
        public void RunPrecaptureSequence()
        {
            try
            {
                this.PreviewRequestBuilder.Set(CaptureRequest.ControlAePrecaptureTrigger, (int)ControlAEPrecaptureTrigger.Start);
                this.State = 2;
                this.CaptureSession.Capture(this.PreviewRequestBuilder.Build(), this.CaptureCallback, this.BackgroundHandler);
            }
            catch (CameraAccessException e)
            {
                logger.ErrorException("Camera2ApiService Camera access issue while run precapture", e);
            }
            catch (Exception e)
            {
                logger.ErrorException("Camera2ApiService Failed to run precapture sequence", e);
            }
        }

        /// <summary>
        /// Builds the still request from the current flash, zoom and tap-focus settings, stops the
        /// repeating preview, and sends one capture into the image reader. Every early exit and
        /// exception completes the photo task, so TakePhoto never hangs on a failure here.
        /// </summary>
        public void CaptureStillPicture()
        {
            try
            {
                if (this.activity == null || this.CameraDevice == null)
                {
                    this.photoTakenTaskCompletionSource?.TrySetResult(true);
                    return;
                }

                if (this.stillCaptureBuilder == null)
                {
                    this.stillCaptureBuilder = this.CameraDevice.CreateCaptureRequest(CameraTemplate.StillCapture);
                }

                // The reader surface is the target, so the resulting JPEG arrives in
                // OnImageAvailable.
                this.stillCaptureBuilder.AddTarget(this.imageReader.Surface);
                this.stillCaptureBuilder.Set(CaptureRequest.ControlAfMode, (int)ControlAFMode.ContinuousPicture);

                SetAutoFocus(this.stillCaptureBuilder);
                this.SetFlash(this.stillCaptureBuilder);

                // Prefers the orientation helper's degrees for the current rotation and camera.
                // Without orientation info it falls back to the raw sensor orientation from the
                // characteristics.
                if (this.CameraOrientationInfo != null)
                {
                    this.stillCaptureBuilder.Set(CaptureRequest.JpegOrientation, CameraOrientationHelper.GetDegreesForCamera2(this.CameraOrientationInfo.Orientation, this.CameraOrientationInfo.Rotation, this.cameraType));
                }
                else
                {
                    var characteristics = ((CameraManager)this.activity.GetSystemService(Context.CameraService)).GetCameraCharacteristics(this.cameraType.ToString());
                    if (characteristics is not null)
                    {
                        this.stillCaptureBuilder.Set(CaptureRequest.JpegOrientation, characteristics.Get(CameraCharacteristics.SensorOrientation));
                    }
                }

                // Copying the preview crop makes a zoomed preview give a zoomed photo. Without it
                // the still would show the full sensor area.
                if (this.zoom is not null)
                {
                    logger.Info($"{Camera2ApiServiceName} CaptureStillPicture zoom {this.zoom}");
                    this.stillCaptureBuilder.Set(CaptureRequest.ScalerCropRegion, this.zoom);
                }

                if (this.afRegions is not null)
                {
                    logger.Info($"{Camera2ApiServiceName} CaptureStillPicture afRegions {this.afRegions}");
                    this.stillCaptureBuilder.Set(CaptureRequest.ControlAfRegions, this.afRegions);
                    this.stillCaptureBuilder.Set(CaptureRequest.ControlAeRegions, this.afRegions);
                }

                // Halts the preview stream so the single still request is not queued behind
                // repeating preview frames.
                this.CaptureSession.StopRepeating();

                // A null handler makes Camera2 deliver this callback on the calling thread's
                // looper instead of BackgroundHandler.
                this.CaptureSession.Capture(this.stillCaptureBuilder.Build(), new CameraCaptureStillPictureSessionCallback(this), null);
            }
            catch (CameraAccessException e)
            {
                logger.ErrorException("Camera2ApiService Camera access issue while capturing still picture", e);
                this.photoTakenTaskCompletionSource?.TrySetResult(true);
            }
            catch (Exception e)
            {
                logger.ErrorException("Camera2ApiService Failed to capture still picture", e);
                this.photoTakenTaskCompletionSource?.TrySetResult(true);
            }
        }

        /// <summary>
        /// Sends an AF cancel trigger through the preview builder and resets State to 0, which ends
        /// the photo sequence's focus lock.
        /// </summary>
        public void UnlockFocus()
        {
            try
            {
                this.PreviewRequestBuilder.Set(CaptureRequest.ControlAfTrigger, (int)ControlAFTrigger.Cancel);
                this.CaptureSession.Capture(this.PreviewRequestBuilder.Build(), this.CaptureCallback, this.BackgroundHandler);
                this.State = 0;
            }
            catch (CameraAccessException e)
            {
                logger.ErrorException("Camera2ApiService Camera access issue while unlocking focus", e);
            }
            catch (Exception e)
            {
                logger.ErrorException("Camera2ApiService Failed to unlock focus", e);
            }
        }

        /// <summary>
        /// Called on BackgroundHandler's thread. The work moves to the thread pool so file I/O and
        /// rotation do not block the camera looper.
        /// </summary>
        public void OnImageAvailable(ImageReader reader)
        {
            // Pipeline: copy the JPEG bytes, write them to a temp file, rotate the file by EXIF,
            // then hand the path to takeImageCommand. The finally block completes the photo task
            // on every exit.
            Task.Run(async () =>
            {
                try
                {
                    var image = reader.AcquireNextImage();
                    byte[] bytes;
                    // A JPEG image has a single plane, so plane 0 holds the whole encoded file.
                    using (var buffer = image.GetPlanes()[0].Buffer)
                    {
                        logger.Info($"Image captured successfully. The size is {buffer.Remaining()}");
                        bytes = new byte[buffer.Remaining()];
                        try
                        {
                            buffer.Get(bytes);
                            logger.Info($"Image decoded successfully. The size is {bytes.Length}");
                        }
                        catch (Exception ex)
                        {
                            logger.ErrorException("Camera failed reading image from buffer with exception", ex);
                            this.Close();
                            return;
                        }
                        finally
                        {
                            // Closing the image in finally frees the reader's only slot even if
                            // the copy fails. Without this the next capture could not be acquired.
                            image.Close();
                        }
                    }

                    // Photos go to a temp subfolder of the app's storage helper folder. The folder
                    // is created on first use.
                    var folderPath = System.IO.Path.Combine(this.localStorageHelper.FileFolderPath, "temp");
                    if (!Directory.Exists(folderPath))
                    {
                        _ = Directory.CreateDirectory(folderPath);
                    }

                    // A fresh GUID per file, for example photo_<guid>.jpg, keeps repeated shots
                    // from overwriting each other.
                    var filePath = System.IO.Path.Combine(folderPath, $"photo_{Guid.NewGuid()}.jpg");
                    using (var fos = new Java.IO.FileOutputStream(filePath))
                    {
                        try
                        {
                            fos.Write(bytes);
                        }
                        catch (Exception ex)
                        {
                            logger.ErrorException("Camera failed writing image to file with exception", ex);
                            return;
                        }
                    }

                    // A rotation failure is only logged, so the command still receives the
                    // unrotated file.
                    try
                    {
                        await this.RotateImageAccordingExif(filePath).ConfigureAwait(false);
                    }
                    catch (Exception e)
                    {
                        logger.ErrorException("Failed to rotate the photo", e);
                    }

                    if (this.takeImageCommand != null)
                    {
                        try
                        {
                            this.takeImageCommand.Execute(filePath);
                        }
                        catch (Exception ex)
                        {
                            logger.ErrorException("takeImageCommand failed execution with exception", ex);
                        }
                    }
                    else
                    {
                        logger.Info("takeImageCommand has been assigned");
                    }
                }
                finally
                {
                    this.photoTakenTaskCompletionSource.SetResult(true);
                }
            });
        }

        /// <summary>
        /// Starts the handler thread and builds the outputs before opening the device, because the
        /// reader listener and OpenCamera both use BackgroundHandler. The device then reports
        /// through mStateCallback.
        /// </summary>
        public override void PrepareAndStartCamera()
        {
            this.StartBackgroundThread();
            this.SetUpCameraOutputs();

            var manager = (CameraManager)this.activity.GetSystemService(Context.CameraService);
            var releaseLock = false;

            try
            {
                // Waits up to 2500 ms for the open/close permit. On timeout it throws, and the
                // general catch only logs that exception.
                if (!this.CameraOpenCloseLock.TryAcquire(2500, TimeUnit.Milliseconds))
                {
                    throw new Java.Lang.RuntimeException("Time out waiting to lock camera opening.");
                }

                // releaseLock is true only while OpenCamera is in flight. If OpenCamera throws,
                // finally returns the permit; on success the permit stays held and must be
                // released through the public field.
                releaseLock = true;
                manager.OpenCamera(this.cameraType.ToString(), this.mStateCallback, this.BackgroundHandler);
                releaseLock = false;
                this.UpdateOrientation();
            }
            catch (CameraAccessException e)
            {
                logger.ErrorException("Camera2ApiService Camera access issue while prepare and start camera", e);
            }
            catch (Java.Lang.InterruptedException e)
            {
                logger.ErrorException("Camera2ApiService Interrupted while prepare and start camera ", e);
            }
            catch (Exception e)
            {
                logger.ErrorException("Camera2ApiService Failed to prepare and start camera", e);
            }
            finally
            {
                if (releaseLock)
                {
                    this.CameraOpenCloseLock.Release();
                }
            }
        }

        /// <summary>
        /// Always stores the flag, so builders created later pick it up. It reapplies to the
        /// running preview only when a session and preview builder exist.
        /// </summary>
        public override void ToggleFlash(bool isEnabled)
        {
            try
            {
                this.isFlashEnabled = isEnabled;

                if (this.PreviewRequestBuilder != null && this.CaptureSession != null)
                {
                    this.SetFlash(this.PreviewRequestBuilder);
                    this.CaptureSession.SetRepeatingRequest(this.PreviewRequestBuilder.Build(), this.CaptureCallback, this.BackgroundHandler);
                }
            }
            catch (Exception e)
            {
                logger.ErrorException("Camera2ApiService Failed to toggle flash", e);
            }
        }

        /// <summary>
        /// Each call replaces the completion source, then starts the chain at LockFocus. The
        /// returned task finishes when the image is saved or a step fails.
        /// </summary>
        public override async Task TakePhoto()
        {
            this.photoTakenTaskCompletionSource = new TaskCompletionSource();
            this.LockFocus();
            await this.photoTakenTaskCompletionSource.Task;
        }

        /// <summary>
        /// Reconfigures the texture transform only on tablets, and only once an activity and
        /// orientation info are available. On phones it does nothing.
        /// </summary>
        public override void UpdateOrientation()
        {
            if (this.activity == null || this.CameraOrientationInfo == null || DeviceInfo.Idiom != DeviceIdiom.Tablet)
            {
                return;
            }

            this.mTextureView.ConfigureTransform(this.activity, this.CameraOrientationInfo);
        }

        /// <summary>
        /// Restores continuous AF, the current flash mode and the full-sensor crop, then starts the
        /// repeating preview. Any earlier zoom is dropped each time this runs.
        /// </summary>
        public void StartPreview()
        {
            SetAutoFocus(this.PreviewRequestBuilder);
            this.SetFlash(this.PreviewRequestBuilder);
            this.ResetZoom(this.PreviewRequestBuilder);
            this.CaptureSession.SetRepeatingRequest(this.PreviewRequestBuilder.Build(), this.CaptureCallback, this.BackgroundHandler);
        }

        /// <summary>
        /// Needs mPreviewSize and imageReader from SetUpCameraOutputs and an opened CameraDevice.
        /// If the texture is not ready yet it returns without creating a session.
        /// </summary>
        public void CreateCameraPreviewSession()
        {
            try
            {
                var texture = this.mTextureView.SurfaceTexture;
                if (texture == null)
                {
                    return;
                }

                // We configure the size of default buffer to be the size of camera preview we want.
                texture.SetDefaultBufferSize(this.mPreviewSize.Width, this.mPreviewSize.Height);

                // This is the output Surface we need to start preview.
                var surface = new Android.Views.Surface(texture);

                // We set up a CaptureRequest.Builder with the output Surface.
                this.PreviewRequestBuilder = this.CameraDevice.CreateCaptureRequest(CameraTemplate.Preview);
                this.PreviewRequestBuilder.AddTarget(surface);
                SetFlash(this.PreviewRequestBuilder);

                // Here, we create a CameraCaptureSession for camera preview.
                var listSurfaces = new List<Android.Views.Surface>
                {
                    surface,
                    this.imageReader.Surface,
                };

                // The session also registers the reader surface, which lets CaptureStillPicture
                // target it later without rebuilding the session.
                this.CameraDevice.CreateCaptureSession(listSurfaces, new CameraCaptureSessionCallback(this), null);
            }
            catch (Exception e)
            {
                logger.ErrorException("Camera2ApiService Failed during creating camera preview", e);
            }
        }

        /// <summary>
        /// Consumes every touch event, even before the camera is ready, so the view never handles
        /// touches itself.
        /// </summary>
        public override bool OnTouch(View view, MotionEvent motionEvent)
        {
            if (this.CaptureSession == null)
            {
                logger.Error("CaptureSession is null when hanling touch");
                return true;
            }

            if (this.PreviewRequestBuilder == null)
            {
                logger.Error("PreviewRequestBuilder is null when hanling touch");
                return true;
            }

            // Pinch zoom is offered only for camera id 0. Taps reach the focus handler for any
            // camera.
            if (this.cameraType == 0)
            {
                _ = this.scaleGestureDetector.OnTouchEvent(motionEvent);
            }

            _ = this.gestureDetector.OnTouchEvent(motionEvent);
            return true;
        }

        /// <summary>
        /// Ignores the request until a preview is running. Otherwise it fully closes and reopens
        /// the device under the new id.
        /// </summary>
        public override void ToggleCamera(int cameraType)
        {
            if (this.CaptureSession == null || this.PreviewRequestBuilder == null)
            {
                logger.Info($"{Camera2ApiServiceName} Camera is not initilized when user toggles camera");
                return;
            }

            this.cameraType = cameraType;
            this.CloseCamera();
            this.PrepareAndStartCamera();
        }

        /// <summary>
        /// Changes the zoom by 0.2 per call, clamped to [1, maximum digital zoom], and centres the
        /// crop on the active sensor array. It returns early when the clamp leaves the level
        /// unchanged, so no request is resent at a limit.
        /// </summary>
        public override void HandleZoom(bool isZoomIn)
        {
            try
            {
                var manager = (CameraManager)this.activity.GetSystemService(Context.CameraService);

                var characteristics = manager.GetCameraCharacteristics(this.cameraType.ToString());
                var maxzoom = (int)characteristics.Get(CameraCharacteristics.ScalerAvailableMaxDigitalZoom);
                var arraySize = (Rect)characteristics.Get(CameraCharacteristics.SensorInfoActiveArraySize);
                var zoomSpeed = 0.2;
                var targetZoomLevel = this.zoomLevel;

                if (isZoomIn)
                {
                    // The outer Max and Min keep a step from moving the level the wrong way, for
                    // example when the current level already exceeds the reported maximum.
                    targetZoomLevel = Math.Max(Math.Min(this.zoomLevel + zoomSpeed, maxzoom), this.zoomLevel);
                }
                else
                {
                    targetZoomLevel = Math.Min(Math.Max(this.zoomLevel - zoomSpeed, 1), this.zoomLevel);
                }

                if (targetZoomLevel == this.zoomLevel)
                {
                    return;
                }

                this.zoomLevel = targetZoomLevel;
                var ratio = 1 / this.zoomLevel;
                // Insets are half the trimmed size. Example: a 4000x3000 array at zoom 1.2 gives
                // ratio 0.8333, so insets are (4000-3333)/2 = 333 and (3000-2500)/2 = 250, and the
                // crop is (333, 250, 3667, 2750).
                var formerWidth = (int)((arraySize.Width() - Math.Round(arraySize.Width() * ratio)) / 2);
                var latterHeight = (int)((arraySize.Height() - Math.Round(arraySize.Height() * ratio)) / 2);
                this.zoom = new Rect(formerWidth, latterHeight, arraySize.Width() - formerWidth, arraySize.Height() - latterHeight);
                this.PreviewRequestBuilder.Set(CaptureRequest.ScalerCropRegion, this.zoom);
                this.CaptureSession.SetRepeatingRequest(this.PreviewRequestBuilder.Build(), this.CaptureCallback, this.BackgroundHandler);
                // This changes only the builder, so it affects the next request built from it, not
                // the one just submitted.
                SetAutoFocus(this.PreviewRequestBuilder);
            }
            catch (Exception e)
            {
                logger.ErrorException("Camera2ApiService Failed to handle zoom", e);
            }
        }

        /// <summary>
        /// Converts the tap into one metering rectangle on the active array and uses it for both AF
        /// and AE. It fires a one-shot AF start in Auto mode, then resumes the repeating preview
        /// with the trigger Idle so the trigger is not repeated each frame.
        /// </summary>
        public override void HandleFocus(MotionEvent motionEvent)
        {
            try
            {
                var manager = (CameraManager)this.activity.GetSystemService(Context.CameraService);

                var cameraCharacteristics = manager.GetCameraCharacteristics(this.cameraType.ToString());
                var arraySize = (Rect)cameraCharacteristics.Get(CameraCharacteristics.SensorInfoActiveArraySize);
                this.afRegions = new[]
                {
                    FocusHelper.GetCamera2FocusArea(arraySize, this.mTextureView.Height, this.mTextureView.Width, motionEvent.GetX(), motionEvent.GetY()),
                };

                this.PreviewRequestBuilder.Set(CaptureRequest.ControlAfRegions, this.afRegions);
                this.PreviewRequestBuilder.Set(CaptureRequest.ControlAeRegions, this.afRegions);
                this.PreviewRequestBuilder.Set(CaptureRequest.ControlAfMode, (int)ControlAFMode.Auto);
                this.PreviewRequestBuilder.Set(CaptureRequest.ControlAfTrigger, (int)ControlAFTrigger.Start);
                // These requests pass no capture listener, so CaptureCallback and State see
                // nothing from tap focus.
                this.CaptureSession.Capture(this.PreviewRequestBuilder.Build(), null, this.BackgroundHandler);
                this.PreviewRequestBuilder.Set(CaptureRequest.ControlAfTrigger, (int)ControlAFTrigger.Idle);
                this.CaptureSession.SetRepeatingRequest(this.PreviewRequestBuilder.Build(), null, this.BackgroundHandler);
            }
            catch (Exception e)
            {
                logger.ErrorException("Camera2ApiService Failed to handle focus", e);
            }
        }

        /// <summary>
        /// Starts a photo by sending an AF start trigger with State 1 through CaptureCallback. If
        /// the camera is not ready, the photo task completes at once so TakePhoto returns.
        /// </summary>
        private void LockFocus()
        {
            if (this.CaptureSession == null || this.PreviewRequestBuilder == null)
            {
                logger.Info("Camera2ApiService Camera is not initilized when user takes photo");
                this.photoTakenTaskCompletionSource.SetResult(true);
                return;
            }

            try
            {
                if (this.CameraOrientationInfo != null)
                {
                    // The rotation at shutter time is what NormalizeOrientation later uses for
                    // front-camera photos without EXIF orientation.
                    this.lockedOrientation = this.CameraOrientationInfo.Rotation;
                }

                this.PreviewRequestBuilder.Set(CaptureRequest.ControlAfTrigger, (int)ControlAFTrigger.Start);
                this.State = 1;

                this.CaptureSession.Capture(
                    this.PreviewRequestBuilder.Build(),
                    this.CaptureCallback,
                    this.BackgroundHandler);
            }
            catch (CameraAccessException e)
            {
                logger.ErrorException("Camera2ApiService Camera access issue while locking focus", e);
                this.photoTakenTaskCompletionSource.TrySetResult(true);
            }
            catch (Exception e)
            {
                logger.ErrorException("Camera2ApiService Failed to lock focus", e);
                this.photoTakenTaskCompletionSource.TrySetResult(true);
            }
        }

        /// <summary>
        /// Reads the camera's characteristics to learn flash support, choose the preview size and
        /// create the JPEG reader. BackgroundHandler must already exist, because the reader
        /// listener is bound to it.
        /// </summary>
        private void SetUpCameraOutputs()
        {
            var manager = (CameraManager)this.activity.GetSystemService(Context.CameraService);

            try
            {
                var characteristics = manager.GetCameraCharacteristics(this.cameraType.ToString());
                this.WriteToLogCameraCharacteristics(characteristics);
                this.mFlashSupported = (bool)characteristics.Get(CameraCharacteristics.FlashInfoAvailable);

                var map = (StreamConfigurationMap)characteristics.Get(CameraCharacteristics.ScalerStreamConfigurationMap);
                // A null configuration map leaves the preview size and reader unset, so a later
                // preview session would fail.
                if (map is null)
                {
                    logger.Error("Camera2ApiService SetUpCameraOutputs configurationMap is null");
                    return;
                }

                // The final true argument goes to the base class's size selection along with the
                // view's current width and height.
                this.mPreviewSize = GetPreviewSize(map.GetOutputSizes(Java.Lang.Class.FromType(typeof(SurfaceTexture))), this.mTextureView.Width, this.mTextureView.Height, true);

                this.mTextureView.SurfaceTexture.SetDefaultBufferSize(this.mPreviewSize.Width, this.mPreviewSize.Height);
                this.LogPreviewSize(this.mPreviewSize.Width, this.mPreviewSize.Height, this.mTextureView.Width, this.mTextureView.Height);

                // Still images use the preview dimensions, so photo resolution follows the chosen
                // preview size.
                this.imageReader = ImageReader.NewInstance(this.mPreviewSize.Width, this.mPreviewSize.Height, ImageFormatType.Jpeg, 1);
                this.imageReader.SetOnImageAvailableListener(this, this.BackgroundHandler);
                this.UpdateOrientation();
            }
            catch (CameraAccessException e)
            {
                logger.ErrorException($"Camera2ApiService Camera access issue while prepearing outputs", e);
            }
            catch (Java.Lang.NullPointerException e)
            {
                logger.ErrorException($"Camera2ApiService Null pointer exception while preparing outputs", e);
            }
            catch (Exception e)
            {
                logger.ErrorException("Camera2ApiService Failed to prepare outputs", e);
            }
        }

        /// <summary>
        /// Creates a new HandlerThread each time. BackgroundHandler is usable only after the thread
        /// has started and its looper exists.
        /// </summary>
        private void StartBackgroundThread()
        {
            try
            {
                this.mBackgroundThread = new HandlerThread("CameraBackground");
                this.mBackgroundThread.Start();
                this.BackgroundHandler = new Handler(this.mBackgroundThread.Looper);
            }
            catch (Exception e)
            {
                logger.ErrorException("Camera2ApiService Failed starting background thread", e);
            }
        }

        /// <summary>
        /// QuitSafely lets already queued messages finish before the looper stops. It does not wait
        /// for the thread to end.
        /// </summary>
        private void StopBackgroundThread()
        {
            if (this.mBackgroundThread == null)
            {
                return;
            }

            try
            {
                this.mBackgroundThread.QuitSafely();
                this.mBackgroundThread = null;
                this.BackgroundHandler = null;
            }
            catch (Java.Lang.InterruptedException e)
            {
                logger.ErrorException("Camera2ApiService Interrupted while stoping background thread", e);
            }
            catch (Exception e)
            {
                logger.ErrorException("Camera2ApiService Failed to stop background thread", e);
            }
        }

        /// <summary>
        /// Enabled flash uses auto-flash exposure with a single flash pulse. Disabled flash uses
        /// plain auto exposure with the flash off.
        /// </summary>
        private void SetFlash(CaptureRequest.Builder requestBuilder)
        {
            if (this.mFlashSupported)
            {
                requestBuilder.Set(CaptureRequest.ControlAeMode, this.isFlashEnabled ? (int)ControlAEMode.OnAutoFlash : (int)ControlAEMode.On);
                requestBuilder.Set(CaptureRequest.FlashMode, this.isFlashEnabled ? (int)FlashMode.Single : (int)FlashMode.Off);
            }
        }

        /// <summary>
        /// Continuous-picture AF keeps the preview refocusing. It also replaces the Auto mode that
        /// HandleFocus sets.
        /// </summary>
        private void SetAutoFocus(CaptureRequest.Builder requestBuilder)
        {
            requestBuilder.Set(CaptureRequest.ControlAfMode, (int)ControlAFMode.ContinuousPicture);
        }

        /// <summary>
        /// Sets the level back to 1 and the crop to the full active array, which matches what
        /// HandleZoom computes at level 1.
        /// </summary>
        private void ResetZoom(CaptureRequest.Builder previewRequestBuilder)
        {
            this.zoomLevel = 1.0;

            var manager = (CameraManager)this.activity.GetSystemService(Context.CameraService);

            var characteristics = manager.GetCameraCharacteristics(this.cameraType.ToString());
            var arraySize = (Rect)characteristics.Get(CameraCharacteristics.SensorInfoActiveArraySize);
            this.zoom = new Rect(0, 0, arraySize.Width(), arraySize.Height());
            previewRequestBuilder.Set(CaptureRequest.ScalerCropRegion, this.zoom);
        }

        /// <summary>
        /// Reads the EXIF rotation and, when it is not 0, decodes the JPEG, rotates the bitmap and
        /// overwrites the same file at quality 100. Both bitmaps are then recycled before a forced
        /// GC.
        /// </summary>
        private async Task RotateImageAccordingExif(string path)
        {
            var exif = new ExifInterface(path);
            var rotation = this.GetRotation(exif);
            logger.Info($"Original photo rotation {rotation}");

            if (rotation == 0)
            {
                return; // no need to rotate
            }

            var options = new BitmapFactory.Options
            {
                InJustDecodeBounds = false,
            };

            using (var originalImage = BitmapFactory.DecodeFile(path, options))
            {
                var width = options.OutWidth;
                var height = options.OutHeight;
                // Quarter turns swap the axes. For example, 4000x3000 rotated 90 degrees is
                // recorded as 3000x4000.
                if (rotation % 180 == 90)
                {
                    var swap = width;
                    width = height;
                    height = swap;
                }

                exif.SetAttribute(TagPixelXDimension, Java.Lang.Integer.ToString(width));
                exif.SetAttribute(TagPixelYDimension, Java.Lang.Integer.ToString(height));

                var matrix = new Matrix();
                matrix.PostRotate(rotation);
                using (var rotatedImage = Bitmap.CreateBitmap(
                    originalImage,
                    0,
                    0,
                    originalImage.Width,
                    originalImage.Height,
                    matrix,
                    true))
                {
                    using (var stream = new FileStream(path, FileMode.Create))
                    {
                        await rotatedImage.CompressAsync(Bitmap.CompressFormat.Jpeg, 100, stream);
                        stream.Close();
                    }

                    rotatedImage.Recycle();
                    originalImage.Recycle();
                    GC.Collect();
                }

                exif.SetAttribute(ExifInterface.TagOrientation, Java.Lang.Integer.ToString((int)Orientation.Normal));
                logger.Info("Photo rotated and exif updated");
            }
        }

        /// <summary>
        /// Maps the EXIF orientation to degrees. Flips, Normal and unknown values give 0, as do a
        /// null EXIF and a read error.
        /// </summary>
        private int GetRotation(ExifInterface exif)
        {
            if (exif == null)
            {
                return 0;
            }

            try
            {
                var orientation = (Orientation)exif.GetAttributeInt(ExifInterface.TagOrientation, 0);
                // Only camera id 1 gets a fallback when the JPEG has no orientation. The rotation
                // locked at shutter time is used instead.
                if (orientation == Orientation.Undefined && this.cameraType == 1)
                {
                    orientation = this.NormalizeOrientation();
                }

                switch (orientation)
                {
                    case Orientation.Rotate90:
                        return 90;
                    case Orientation.Rotate180:
                        return 180;
                    case Orientation.Rotate270:
                        return 270;
                    default:
                        return 0;
                }
            }
            catch (Exception e)
            {
                logger.ErrorException("Failed reading image rotation", e);
                return 0;
            }
        }

        /// <summary>
        /// Front-camera fallback table: display rotation 0 gives 270 degrees, 180 gives 90, 90
        /// gives 180, and any other rotation gives no rotation.
        /// </summary>
        private Orientation NormalizeOrientation()
        {
            switch (this.lockedOrientation)
            {
                case SurfaceOrientation.Rotation0:
                    return Orientation.Rotate270;
                case SurfaceOrientation.Rotation180:
                    return Orientation.Rotate90;
                case SurfaceOrientation.Rotation90:
                    return Orientation.Rotate180;
                default:
                    return Orientation.Normal;
            }
        }

        /// <summary>
        /// Logs flash support, AE, AWB and AF modes, the active array and the supported preview
        /// sizes for diagnosis. Failures are caught here so camera setup continues.
        /// </summary>
        private void WriteToLogCameraCharacteristics(CameraCharacteristics characteristics)
        {
            try
            {
                logger.Info($"FlashInfoAvailable {characteristics.Get(CameraCharacteristics.FlashInfoAvailable)}");
                foreach (var aeMode in characteristics.Get(CameraCharacteristics.ControlAeAvailableModes).ToArray<int>())
                {
                    logger.Info($"aeMode {(ControlAEMode)aeMode}");
                }

                foreach (var awbMode in characteristics.Get(CameraCharacteristics.ControlAwbAvailableModes).ToArray<int>())
                {
                    logger.Info($"awMode {(ControlAwbMode)awbMode}");
                }

                foreach (var afMode in characteristics.Get(CameraCharacteristics.ControlAfAvailableModes).ToArray<int>())
                {
                    logger.Info($"afMode {(ControlAFMode)afMode}");
                }

                var rect = (Rect)characteristics.Get(CameraCharacteristics.SensorInfoActiveArraySize);
                logger.Info($"SensorInfoActiveArraySize l={rect.Left}, t={rect.Top}, r={rect.Right}, b={rect.Bottom}");
                var map = (StreamConfigurationMap)characteristics.Get(CameraCharacteristics.ScalerStreamConfigurationMap);
                if (map is not null)
                {
                    foreach (Size size in map.GetOutputSizes(Java.Lang.Class.FromType(typeof(SurfaceTexture))))
                    {
                        logger.Info($"SupportedPreviewSize w={size.Width}, h={size.Height}");
                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrorException("Camera2ApiService Failed to log camera characteristics", e);
            }
        }
    }
}
