/*
 * Runs the older android.hardware.Camera API behind the shared camera service.
 * PrepareAndStartCamera opens the camera at the stored index and picks preview and picture sizes
 * through the base GetPreviewSize. It then starts the preview on the texture view and, after a
 * short delay, sets the focus mode and zoom. Touches pass to a pinch detector and a tap detector
 * built in the constructor, which hold a reference to this service. TakePhoto asks for a JPEG and
 * waits on a completion source that OnPictureTaken completes after it decodes, mirrors or rotates,
 * saves the photo to a temp folder and hands the file path to the take-image command. The camera
 * field is null while closed; most operations expect it to be open.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Views;
using RentaNia.Droid.CameraControl.LegacyCamera;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Logging;
using RentaNia.Droid.CameraControl;
using Android.App;
using Android.Graphics;
using Matrix = Android.Graphics.Matrix;
using Elteza.Metrics.Common;
using Xamarin.Essentials;
using File = System.IO.File;
using Size = Android.Hardware.Camera.Size;
using Path = System.IO.Path;

#pragma warning disable 693
#pragma warning disable 618

namespace RentaNia.Droid.CameraControl.LegacyCamera
{
    public class LegacyCameraService : CommonCameraService, Android.Hardware.Camera.IPictureCallback, Android.Hardware.Camera.IAutoFocusCallback
    {
        /// <summary>
        /// The base constructor has already resolved the logger and the other services.
        /// CameraOrientationHelper is initialised here, before any rotation is worked out.
        /// </summary>
        public LegacyCameraService(AutoFitTextureView mTextureView, IMvxCommand<string> takeImageCommand,
            Activity activity, int cameraType, IMvxAsyncCommand closeCommand)
        {
            textureView = mTextureView;
            this.takeImageCommand = takeImageCommand;
            this.closeCommand = closeCommand;
            this.cameraType = cameraType;
            this.activity = activity;

            CameraOrientationHelper.Init();

            //if camera is not front allow zoom
            scaleGestureDetector = new ScaleGestureDetector(this.activity, new CameraScaleGestureListener
            {
                CameraService = this
            });

            //tap to focus
            gestureDetector = new GestureDetector(this.activity, new CameraTapGestureListener
            {
                CameraService = this
            });
        }

        private const string LegacyCameraServiceName = nameof(LegacyCameraService);
        private Activity activity;
        private AutoFitTextureView textureView;
        private Android.Hardware.Camera camera;
        /// <summary>
        /// Used as the index for Camera.Open, compared with CameraFacing.Back to allow pinch zoom,
        /// and tested against 1 to mirror captured photos.
        /// </summary>
        private int cameraType;
        private IMvxCommand<string> takeImageCommand;
        private IMvxAsyncCommand closeCommand;
        private Size previewSize;
        private ScaleGestureDetector scaleGestureDetector;
        private GestureDetector gestureDetector;

        protected override double AspectTolerance => 0.15;

        [SuppressMessage("Usage", "CA2016:Forward the 'System.Threading.CancellationToken' parameter to methods that take one")]
        public void OnPictureTaken(byte[] data, Android.Hardware.Camera camera)
        {
            try
            {
                this.camera.StopPreview();
            }
            catch (Exception e)
            {
                logger?.ErrorException($"{LegacyCameraServiceName} Failed close camera", e);
                metrics?.TrackError("Failed to close camera", exception: e);
            }

            logger?.Info($"Image captured successfully. The size is {data?.Length}");

            Task.Run(async () =>
            {
                try
                {
                    //always release lock
                    Bitmap image;

                    try
                    {
                        image = BitmapFactory.DecodeByteArray(data, 0, data.Length);
                        logger.Info($"Image decoded successfully. The size is {data.Length}");
                        // Drops the reference to the JPEG bytes once the bitmap exists, so that
                        // the array can be collected during rotation and saving.
                        data = null;
                    }
                    catch (Exception e)
                    {
                        logger.ErrorException("Camera failed decoding image from array with exception", e);
                        // On a decode failure the camera is closed and the close command runs; the
                        // finally block below still completes the TakePhoto wait.
                        await Close();
                        return;
                    }

                    var matrix = new Matrix();
                    // For camera index 1 the image is flipped vertically before it is rotated.
                    if (cameraType == 1)
                    {
                        matrix.PreScale(1, -1);
                    }

                    if (CameraOrientationInfo != null)
                    {
                        var degrees = CameraOrientationHelper.GetDegreesForLegacyCamera(CameraOrientationInfo.Orientation,
                            CameraOrientationInfo.Rotation, cameraType);

                        // The rotation is applied after the flip, because PostRotate comes after
                        // PreScale in the matrix.
                        matrix.PostRotate(degrees);
                    }

                    try
                    {
                        image = Bitmap.CreateBitmap(image, 0, 0, image.Width, image.Height, matrix, true);
                        logger.Info($"Image rotated successfully.");
                    }
                    catch (Exception e)
                    {
                        logger.ErrorException("Camera failed applying rotation with exception", e);
                        await Close();
                        return;
                    }

                    // Photos go to a temp subfolder of the app's file folder, which is created
                    // when missing; a new Guid gives each file a unique name.
                    var fileDictonaryPath = Path.Combine(localStorageHelper.FileFolderPath, "temp");
                    if (!Directory.Exists(fileDictonaryPath))
                    {
                        Directory.CreateDirectory(fileDictonaryPath);
                    }
                    var filePath = Path.Combine(fileDictonaryPath, $"photo_{Guid.NewGuid()}.jpg");

                    using (FileStream fileStream = new FileStream(filePath, FileMode.Create))
                    {
                        await image.CompressAsync(Bitmap.CompressFormat.Jpeg, 100 /*ignored for png*/, fileStream);

                        fileStream.Close();
                        image.Recycle();
                    }

                    if (takeImageCommand != null)
                    {
                        try
                        {
                            takeImageCommand.Execute(filePath);
                        }
                        catch (Exception e)
                        {
                            logger.ErrorException("takeImageCommand failed execution with exception", e);
                        }
                    }
                    else
                    {
                        // Without a command, the saved file is only logged and stays in the temp
                        // folder.
                        logger.Info("takeImageCommand has been assigned");
                    }
                }
                catch (Exception e)
                {
                    logger.ErrorException($"{LegacyCameraServiceName} failed to save photo", e);
                }
                finally
                {
                    // Runs on every path, so the await in TakePhoto always ends. It needs
                    // TakePhoto to have created the source first, and it throws if the same source
                    // is completed twice.
                    photoTakenTaskCompletionSource.SetResult(true);
                }
            });
        }

        private TaskCompletionSource<bool> photoTakenTaskCompletionSource = null;

        /// <summary>
        /// Passes no shutter or raw callback, only this service as the JPEG callback. The returned
        /// task finishes after the photo has been saved and the command has run, whether or not
        /// they succeeded.
        /// </summary>
        public override async Task TakePhoto()
        {
            photoTakenTaskCompletionSource = new TaskCompletionSource<bool>();

            camera.TakePicture(null, null, this);

            await photoTakenTaskCompletionSource.Task;
        }

        /// <summary>
        /// An async void method, so callers cannot await it. The camera is opened when needed, the
        /// preview stopped and restarted around the change, and flash is set only on devices that
        /// list the "auto" mode.
        /// </summary>
        public override async void ToggleFlash(bool isEnabled)
        {
            try
            {
                if (camera == null) PrepareAndStartCamera();

                camera.StopPreview();
                await Task.Delay(300);
                var cameraParams = camera.GetParameters();

                if (cameraParams.SupportedFlashModes != null && cameraParams.SupportedFlashModes.Contains("auto"))
                {
                    cameraParams.FlashMode = isEnabled ? "auto" : "off";
                }

                camera.SetParameters(cameraParams);
                camera.StartPreview();
            }
            catch (Exception e)
            {
                logger.ErrorException($"{LegacyCameraServiceName} Failed to toggle flash", e);
            }
        }

        public override void CloseCamera()
        {
            try
            {
                // Sets camera to null only after Release succeeds, so later calls return early; if
                // any step throws, the field keeps the old camera.
                if (camera == null) return;
                camera.Lock();
                camera.StopPreview();
                camera.Release();
                camera = null;
            }
            catch (Exception e)
            {
                logger.ErrorException($"{LegacyCameraServiceName} Failed to close camera", e);
            }
        }


        [SuppressMessage("Usage", "CA2016:Forward the 'System.Threading.CancellationToken' parameter to methods that take one")]
        public override async void PrepareAndStartCamera()
        {
            try
            {
                if (camera != null) CloseCamera();

                camera = Android.Hardware.Camera.Open(cameraType);
                var cameraParams = camera.GetParameters();

                // The preview display is always turned 90 degrees, whatever the current screen
                // rotation.
                camera.SetDisplayOrientation(90);

                WriteToLogCameraCharacteristics(cameraParams);

                //phone aspect ratio is chanign to smaller resolutions
                //we need to safe when iterating on the sizes
                previewSize = GetPreviewSizeInternal(cameraParams.SupportedPreviewSizes?.ToList(), textureView.Width,
                    textureView.Height);
                // With no supported preview sizes, GetPreviewSizeInternal throws, and start-up
                // ends in the catch below.
                cameraParams.SetPreviewSize(previewSize.Width, previewSize.Height);

                LogPreviewSize(previewSize.Width, previewSize.Height, textureView.Width, textureView.Height);

                #region SetupPictureSize
                //Select big resolution
                var picSize = GetPreviewSizeInternal(cameraParams.SupportedPictureSizes?.ToList(),
                    previewSize.Width,
                    previewSize.Height, false);

                // Aims at the preview's own dimensions without swapping, so the picture size has
                // the preview's ratio within the tolerance and the height closest to the
                // preview's.
                cameraParams.SetPictureSize(picSize.Width, picSize.Height);
                cameraParams.JpegQuality = 100;
                #endregion

                // Sizes are applied before the texture is attached and the preview started; focus
                // and zoom follow in a second SetParameters call after the delay.
                camera.SetParameters(cameraParams);
                camera.SetPreviewTexture(textureView.SurfaceTexture);
                camera.StartPreview();

                await Task.Delay(300);

                SetFocusMode(cameraParams);

                cameraParams.Zoom = 1;
                camera.SetParameters(cameraParams);

                // Runs last so that the texture view transform uses the camera that was just
                // opened.
                UpdateOrientation();
            }
            catch (Exception e)
            {
                logger.ErrorException($"{LegacyCameraServiceName} Failed to prepare and start camera", e);
            }
        }

        public override void UpdateOrientation()
        {
            // The texture view is transformed only on tablets, and only when both an orientation
            // and an open camera exist.
            if (CameraOrientationInfo == null || camera == null) return;

            if (DeviceInfo.Idiom == DeviceIdiom.Tablet)
            {
                textureView.ConfigureTransform(activity, CameraOrientationInfo);
            }
        }

        /// <summary>
        /// Always returns true, so the view consumes every touch, even when the camera is closed or
        /// a handler throws.
        /// </summary>
        public override bool OnTouch(View view, MotionEvent motionEvent)
        {
            if (camera == null)
            {
                logger.Error($"camera is null when handling touch");
                return true;
            }

            try
            {
                if (cameraType == (int)Android.Hardware.CameraFacing.Back)
                {
                    scaleGestureDetector.OnTouchEvent(motionEvent);
                }

                gestureDetector.OnTouchEvent(motionEvent);
                // Any autofocus in progress is cancelled after each touch event is dispatched.
                CancelAutoFocus();
            }
            catch (Exception e)
            {
                logger.ErrorException($"{LegacyCameraServiceName} Failed to handle OnTouch", e);
            }

            return true;
        }

        /// <summary>
        /// PrepareAndStartCamera opens the camera at the new index, so the index must be stored
        /// before the restart.
        /// </summary>
        public override void ToggleCamera(int cameraType)
        {
            this.cameraType = cameraType;

            CloseCamera();
            PrepareAndStartCamera();
        }

        public void OnAutoFocus(bool success, Android.Hardware.Camera camera)
        {
            if (!success)
            {
                return;
            }

            try
            {
                var cameraParams = camera.GetParameters();
                // After a successful focus, continuous-picture focus is set again, the default of
                // SetFocusMode, replacing the macro mode that HandleFocus may have set.
                SetFocusMode(cameraParams);
                camera.SetParameters(cameraParams);
            }
            catch (Exception e)
            {
                logger.ErrorException($"{LegacyCameraServiceName} Failed to handle OnAutoFocus", e);
            }
        }

        /// <summary>
        /// Used when the photo pipeline fails: it releases the camera, then runs the close command
        /// if one was given.
        /// </summary>
        public Task Close()
        {
            CloseCamera();

            if (closeCommand == null)
            {
                logger.Error("closeCommand has not been assigned");
                return Task.CompletedTask;
            }

            return closeCommand.ExecuteAsync();
        }

        public override void HandleZoom(bool isZoomIn)
        {
            try
            {
                Android.Hardware.Camera.Parameters cameraParams = camera.GetParameters();

                int maxZoom = cameraParams.MaxZoom;
                int currentZoom = cameraParams.Zoom;
                int currentZoomNew = currentZoom;
                // The step is a tenth of the maximum. For example, with max 60 the step is 6: zoom
                // 10 goes to 16 in or 4 out. Zooming out never goes below 1. When the maximum is
                // under 10 the step is 0, so nothing changes.
                int step = maxZoom / 10;

                if (isZoomIn)
                {
                    currentZoomNew = Math.Max(Math.Min(currentZoomNew + step, maxZoom), currentZoom);
                }
                else
                {
                    currentZoomNew = Math.Min(Math.Max(currentZoomNew - step, 1), currentZoom);
                }

                // Returns without calling SetParameters when the limit is already reached or the
                // step is 0.
                if (currentZoom == currentZoomNew)
                {
                    return;
                }

                cameraParams.Zoom = currentZoomNew;
                SetFocusMode(cameraParams);
                camera.SetParameters(cameraParams);
            }
            catch (Exception e)
            {
                logger.ErrorException($"{LegacyCameraServiceName} Failed to handle zoom", e);
            }
        }

        /// <summary>
        /// Async void; the tap square is used as both the focus area and the metering area, with
        /// weight 800. Areas are set only when the device supports them, but SetAutoFocus runs
        /// either way.
        /// </summary>
        public override async void HandleFocus(MotionEvent motionEvent)
        {
            try
            {
                Android.Hardware.Camera.Parameters cameraParams = camera.GetParameters();

                if (cameraParams.MaxNumFocusAreas > 0)
                {
                    var focusRect = CalculateTapArea(motionEvent.GetX(), motionEvent.GetY());
                    var meteringRect = CalculateTapArea(motionEvent.GetX(), motionEvent.GetY());

                    List<Android.Hardware.Camera.Area> focusAreaList = new List<Android.Hardware.Camera.Area>()
                    {
                        new Android.Hardware.Camera.Area(focusRect, 800)
                    };
                    List<Android.Hardware.Camera.Area> meteringAreaList = new List<Android.Hardware.Camera.Area>()
                    {
                        new Android.Hardware.Camera.Area(meteringRect, 800)
                    };
                    cameraParams.FocusAreas = focusAreaList;
                    cameraParams.MeteringAreas = meteringAreaList;

                    // Restarts the preview and waits 300 ms before applying macro focus and the
                    // new areas.
                    camera.StartPreview();
                    await Task.Delay(300);

                    SetFocusMode(cameraParams, "macro");
                    camera.SetParameters(cameraParams);
                }

                SetAutoFocus();
            }
            catch (Exception e)
            {
                logger.ErrorException($"{LegacyCameraServiceName} Failed handle focus", e);
            }
        }

        /// <summary>
        /// Leaves the mode unchanged when the device does not list it, so the call is a no-op on
        /// such devices.
        /// </summary>
        private void SetFocusMode(Android.Hardware.Camera.Parameters cameraParams,
            string focusMode = Android.Hardware.Camera.Parameters.FocusModeContinuousPicture)
        {
            if (cameraParams.SupportedFocusModes.Contains(focusMode))
            {
                cameraParams.FocusMode = focusMode;
            }
        }

        private void SetAutoFocus()
        {
            //workaround to avoid auto focus problems. Only run autofocus if auto flash is supported
            if (camera.GetParameters().SupportedFlashModes.Contains(
                Android.Hardware.Camera.Parameters.FlashModeAuto))
            {
                // Passes this service as the callback, so the result arrives in OnAutoFocus.
                camera.AutoFocus(this);
            }
        }

        private void CancelAutoFocus()
        {
            //workaround to avoid auto focus problems. Only run autofocus if auto flash is supported
            if (camera.GetParameters().SupportedFlashModes.Contains(
                Android.Hardware.Camera.Parameters.FlashModeAuto))
            {
                camera.CancelAutoFocus();
            }
        }

        /// <summary>
        /// Maps a view coordinate into the -1000..1000 space of Camera.Area and returns a 300-unit
        /// square. For example, a tap at x=540 on a 1080-wide view gives 0, so the left edge is
        /// -150 and the right edge 150.
        /// </summary>
        private Rect CalculateTapArea(float x, float y)
        {
            const int focusAreaSize = 300;
            var left = NormalizeCoordinate((int)(x / textureView.Width * 2000) - 1000, focusAreaSize);
            var top = NormalizeCoordinate((int)(y / textureView.Height * 2000) - 1000, focusAreaSize);

            return new Rect(left, top, left + focusAreaSize, top + focusAreaSize);
        }

        /// <summary>
        /// Returns the left or top edge of the square centred on the touch. When half the square
        /// would extend past ±1000, the returned edge is fixed at 1000 minus half the size, or its
        /// negative.
        /// </summary>
        private int NormalizeCoordinate(int touchCoordinate, int focusAreaSize)
        {
            focusAreaSize /= 2;

            int result;
            if (Math.Abs(touchCoordinate) + focusAreaSize > 1000)
            {
                if (touchCoordinate > 0)
                {
                    result = 1000 - focusAreaSize;
                }
                else
                {
                    result = -1000 + focusAreaSize;
                }
            }
            else
            {
                result = touchCoordinate - focusAreaSize;
            }

            return result;
        }

        /// <summary>
        /// Converts the camera sizes to Android.Util.Size for the shared picker, then returns the
        /// matching camera size, or the first size when there is no match. A null list throws in
        /// Select, and an empty list throws in First.
        /// </summary>
        private Size GetPreviewSizeInternal(List<Size> sizes, int width, int height, bool isSwapNeeded = true)
        {
            var optimalPreviewSize =
                GetPreviewSize(sizes.Select(s => new Android.Util.Size(s.Width, s.Height)).ToArray(), width, height, isSwapNeeded);

            return sizes.FirstOrDefault(s => s.Width == optimalPreviewSize.Width && s.Height == optimalPreviewSize.Height) ?? sizes.First();
        }

        /// <summary>
        /// This method used ONLY for development purposes to see supported and selected sizes.
        /// </summary>
        /// <param name="cameraParams"></param>
        private void WriteToLogCameraCharacteristics(Android.Hardware.Camera.Parameters cameraParams)
        {
            // Wrapped so that a failure while logging, including a null size list, does not stop
            // the camera from starting.
            try
            {
                foreach (var camSize in cameraParams.SupportedPreviewSizes)
                {
                    logger.Info($"SupportedPreviewSize w={camSize.Width}, h={camSize.Height}");
                }

                foreach (var camSize in cameraParams.SupportedPictureSizes)
                {
                    logger.Info($"SupportedPictureSize w={camSize.Width}, h={camSize.Height}");
                }

                if (cameraParams.SupportedFlashModes != null)
                {
                    foreach (var supportedFlashMode in cameraParams.SupportedFlashModes)
                    {
                        logger.Info("SupportedFlashMode " + supportedFlashMode);
                    }
                }

                if (cameraParams.SupportedFocusModes != null)
                {
                    foreach (var supportedFocusMode in cameraParams.SupportedFocusModes)
                    {
                        logger.Info("SupportedFocusMode " + supportedFocusMode);
                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrorException($"{LegacyCameraServiceName} Failed to log camera parameters", e);
            }
        }
    }
}
