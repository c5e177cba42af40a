/*
 * Defines shared pieces for the camera screen: a base camera service, a dp-to-pixel helper and a
 * texture view that rotates and resizes its preview. The base class gets its logger, metrics,
 * device info and storage helper from the MvvmCross container when it is built, and leaves the
 * camera operations to subclasses. Its GetPreviewSize picks a supported size whose aspect ratio is
 * within the subclass's tolerance and whose height is closest to the target. LogPreviewSize
 * reports the chosen size and raises a metrics error when the preview looks poor.
 * AutoFitTextureView sets a transform matrix for the current rotation, then sizes itself to about
 * 4:3 within a limit based on the screen size.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Hardware;
using Android.Util;
using Android.Views;
using RentaNia.Droid.CameraControl;
using RentaNia.Droid.CameraControl.LegacyCamera;
using CrossCutting.Interfaces;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Logging;
using Elteza.Metrics.Common;
using Xamarin.Essentials;
using File = System.IO.File;
using Path = System.IO.Path;
using Task = System.Threading.Tasks.Task;

#pragma warning disable 693

namespace RentaNia.Droid.CameraControl
{
    /// <summary>
    /// Derives from Java.Lang.Object so that subclasses can also implement Android Java callback
    /// interfaces, as the legacy service does with the picture and autofocus callbacks.
    /// </summary>
    public abstract class CommonCameraService : Java.Lang.Object, ICameraService
    {
        private const string CommonCameraServiceName = nameof(CommonCameraService);
        protected IMvxLog logger;
        protected IMetrics metrics;
        protected IDeviceInfoService deviceInfoService;
        protected ILocalStorageHelper localStorageHelper;

        /// <summary>
        /// All four services must be registered in the MvvmCross container before any camera
        /// service is built, because they are resolved here and not passed in.
        /// </summary>
        [SuppressMessage("Usage", "CA2214:Do not call overridable methods in constructors")]
        protected CommonCameraService()
        {
            logger = Mvx.IoCProvider.Resolve<IMvxLog>();
            metrics = Mvx.IoCProvider.Resolve<IMetrics>();
            deviceInfoService = Mvx.IoCProvider.Resolve<IDeviceInfoService>();
            localStorageHelper = Mvx.IoCProvider.Resolve<ILocalStorageHelper>();
        }

        /// <summary>
        /// Set by the owner of the service; the legacy subclass skips rotating captured photos
        /// while this is null.
        /// </summary>
        public CameraOrientationInfo CameraOrientationInfo { get; set; }

        /// <summary>
        /// Largest allowed difference between two width/height ratios, each rounded to two
        /// decimals, in GetPreviewSize and LogPreviewSize.
        /// </summary>
        protected abstract double AspectTolerance { get; }
        public abstract void CloseCamera();

        public abstract void HandleFocus(MotionEvent motionEvent);

        public abstract void HandleZoom(bool isZoomIn);

        public abstract bool OnTouch(View v, MotionEvent e);

        public abstract void PrepareAndStartCamera();

        public abstract Task TakePhoto();

        public abstract void ToggleCamera(int cameraType);

        public abstract void ToggleFlash(bool isEnabled);

        public abstract void UpdateOrientation();

        /// <summary>
        /// Returns null only when sizes is null; an empty array also yields null, because neither
        /// loop runs.
        /// </summary>
        protected Size GetPreviewSize(Size[] sizes, int width, int height, bool isSwapNeeded = true)
        {
            if (sizes == null) return null;

            if (isSwapNeeded)
            {
                // Puts the longer side first so the ratio is at least 1, e.g. a 1080x1920 view
                // becomes 1920x1080 with target ratio 1.78.
                if (height > width)
                {
                    var tmpSwapValue = height;
                    height = width;
                    width = tmpSwapValue;
                }
            }

            var targetRatio = Math.Round((double)width / height, 2);

            Size optimalSize = null;
            var minDiff = double.MaxValue;
            // After the swap the target is the shorter side of the view, 1080 in the example
            // above.
            var targetHeight = height;
            foreach (var size in sizes)
            {
                var ratio = Math.Round((double)size.Width / size.Height, 2);

                // With a tolerance of 0.15, a 1.33 size is skipped for a 1.78 target (difference
                // 0.45), while 1.6 passes (difference 0.18 is over, so it is skipped too; 1.67
                // would pass).
                if (Math.Abs(ratio - targetRatio) > AspectTolerance)
                {
                    continue;
                }

                // On tablets, sizes no taller than half the target are ignored, e.g. a 1080 target
                // needs a height above 540.
                if (DeviceInfo.Idiom == DeviceIdiom.Tablet)
                {
                    if (size.Height > height / 2)
                    {
                        GetOptimalSize(ref optimalSize, ref minDiff, targetHeight, size);
                    }
                }
                else
                {
                    GetOptimalSize(ref optimalSize, ref minDiff, targetHeight, size);
                }
            }

            // If no size passed the ratio filter, the search runs again over all sizes, ignoring
            // ratio, and keeps the height closest to the target.
            if (optimalSize == null)
            {
                minDiff = double.MaxValue;
                foreach (var size in sizes)
                {
                    GetOptimalSize(ref optimalSize, ref minDiff, targetHeight, size);
                }
            }

            return optimalSize;
        }

        /// <summary>
        /// Uses a strict less-than, so when two sizes are equally close the one met first is kept.
        /// </summary>
        private void GetOptimalSize(ref Size optimalSize, ref double minDiff, int targetHeight, Size size)
        {
            if (Math.Abs(size.Height - targetHeight) >= minDiff) return;

            optimalSize = size;
            minDiff = Math.Abs(size.Height - targetHeight);
        }

        /// <summary>
        /// Swaps the view size to landscape, as GetPreviewSize does, so that both ratios are
        /// compared the same way; any exception is logged and swallowed so that reporting cannot
        /// stop the camera from starting.
        /// </summary>
        protected void LogPreviewSize(int previewWidth, int previewHeight, int width, int height)
        {
            try
            {
                if (height > width)
                {
                    var tmpSwapValue = height;
                    height = width;
                    width = tmpSwapValue;
                }

                logger.Info($"Texture view size: {width}:{height}");
                logger.Info($"Selected preview size: {previewWidth}:{previewHeight}");

                metrics.TrackEvent("Selected camera preview", new Dictionary<string, string>
                {
                    { "Camera TextureView size", $"{width}:{height}" },
                    { "Camera Preview size", $"{previewWidth}:{previewHeight}" },
                    { "Device", $"{deviceInfoService.Model} {deviceInfoService.Manufacture}" },
                });

                //Analytics - Report preview with worse quality that expected.
                //worse quality defined as: ration issues or very short preview
                var targetRatio = Math.Round((double)width / height, 2);

                // Flags the preview when its ratio is off, e.g. 1280x960 (1.33) against 1920x1080
                // (1.78), or when it is shorter than half the view, e.g. 480 against 1080.
                if (Math.Abs(Math.Round((double)previewWidth / previewHeight, 2) - targetRatio) >
                    AspectTolerance ||
                    previewHeight < height / 2)
                {
                    metrics.TrackError("Low quality camera preview", new Dictionary<string, string>
                        {
                            { "Camera TextureView size", $"{width}:{height}" },
                            { "Camera Preview size", $"{previewWidth}:{previewHeight}" },
                            { "Device", $"{deviceInfoService.Model} {deviceInfoService.Manufacture}" },
                        });
                }
            }
            catch (Exception e)
            {
                logger.ErrorException("CommonCameraService Failed to log selected preview measurements", e);
            }
        }

    }

    /// <summary>
    /// Converts density-independent pixels to physical pixels using the display density of the
    /// given context.
    /// </summary>
    public class DpToPxHelper
    {
        private const string DpToPxHelperName = nameof(DpToPxHelper);
        private static IMvxLog logger;

        static DpToPxHelper()
        {
            logger = Mvx.IoCProvider.Resolve<IMvxLog>();
        }
        public static int DpToPx(int dp, Context activity)
        {
            // Returns 1 rather than throwing when the context or its display metrics are missing,
            // so callers always get a positive value.
            if (activity?.Resources?.DisplayMetrics == null)
            {
                logger.Info($"{DpToPxHelperName} DpToPx activity is null or resources");
                return 1;
            }

            var displayMetrics = activity.Resources.DisplayMetrics;
            // For example, 190 dp at density 2.625 gives 498.75, which rounds to 499 px.
            var px = (int)Math.Round(dp * displayMetrics.Density);
            return px;
        }
    }

    public class AutoFitTextureView : TextureView
    {
        public AutoFitTextureView(Context context) : this(context, null)
        {
        }

        public AutoFitTextureView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public AutoFitTextureView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        /// <summary>
        /// Space in dp that is kept free next to the preview, subtracted from the screen length in
        /// UpdateTextureViewSize.
        /// </summary>
        private const int PreviewOffset = 190;

        public void ConfigureTransform(Activity activity, CameraOrientationInfo currentRotation)
        {
            // The enum's integer value is multiplied by 90, so 1 gives 90 degrees and 3 gives 270.
            var surfaceOrientation = CameraOrientationHelper.GetReverseSurfaceOrientation(currentRotation.Rotation);
            var rotationDegrees = (int)surfaceOrientation * 90;

            Matrix matrix = new Matrix();
            // For quarter turns, the four corners are mapped onto the same box. At 90 degrees the
            // top-left corner goes to the bottom-left; at 270 it goes to the top-right. The image
            // is stretched to fill the view's width and height.
            if (rotationDegrees % 180 == 90)
            {
                float[] source = {
                    0f, 0f, Width, 0f, 0f, Height, Width, Height
                };

                float[] destination = rotationDegrees == 90
                    ? new float[] { 0f, Height, 0f, 0f, Width, Height, Width, 0f }
                    : new float[] { Width, 0f, Width, Height, 0f, 0f, 0f, Height };

                matrix.SetPolyToPoly(source, 0, destination, 0, 4);
            }
            else if (rotationDegrees == 180)
            {
                // A half turn rotates about the centre; at 0 degrees the identity matrix is set,
                // which clears any earlier transform.
                matrix.PostRotate(180f, Width / 2, Height / 2);
            }

            SetTransform(matrix);

            UpdateTextureViewSize(activity, currentRotation.Orientation);
        }

        /// <summary>
        /// The layout parameters must be FrameLayout.LayoutParams, or the cast throws. In portrait,
        /// for example, a 1080x2340 screen at density 2.625 gives 1080*1.33=1436.4, which is under
        /// 2340-499=1841, so the height is 1436 and the width 1080.
        /// </summary>
        public void UpdateTextureViewSize(Activity activity, Orientation orientation)
        {
            var metrics = DeviceDisplay.MainDisplayInfo;
            var isPortrait = orientation == Orientation.Portrait;

            var width = isPortrait ? metrics.Width : metrics.Height;

            var newHeight = width * 1.33;

            var lp = (Android.Widget.FrameLayout.LayoutParams)LayoutParameters;

            if (isPortrait)
            {
                var realNewHeight = metrics.Height - DpToPxHelper.DpToPx(PreviewOffset, activity);
                newHeight = newHeight >= realNewHeight ? realNewHeight : newHeight;
                lp.Height = (int)newHeight;
                lp.Width = (int)width;
            }
            else
            {
                var realNewWidth = metrics.Width - DpToPxHelper.DpToPx(PreviewOffset, activity);
                newHeight = newHeight >= realNewWidth ? realNewWidth : newHeight;
                // In landscape the 4:3 length becomes the width, capped by the screen width minus
                // the offset, and the short side becomes the height.
                lp.Width = (int)newHeight;
                lp.Height = (int)width;
            }

            LayoutParameters = lp;
        }
    }
}
