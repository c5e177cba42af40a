/*
 * Hosts a native camera screen inside the shared CameraPage. It inflates the takePhotoLayout view,
 * wires up its preview texture and buttons, and drives a camera service from CameraServiceFactory.
 * OnElementChanged builds everything in a fixed order, but the camera only starts once the preview
 * surface exists. The camera closes when that surface is destroyed or the page disappears. Button
 * handlers share keyLock and isTapped, so one tap action runs at a time and other taps are dropped
 * until it finishes. Orientation changes are passed to the service and, on tablets, move the
 * preview and the buttons.
 */
using Xamarin.Forms.Platform.Android;
using RentaNia.Droid.ExtendedControls;
using Xamarin.Forms;
using Android.Widget;
using Android.Views;
using Android.Runtime;
using Android.App;
using Android.Content;
using System;
using System.Threading.Tasks;
using MvvmCross.Logging;
using System.Runtime.CompilerServices;
using Android.Hardware;
using Android.Hardware.Camera2;
using Android.Graphics;
using Xamarin.Essentials;
using Android.Content.PM;
using MvvmCross;
using RentaNia.Droid.CameraControl;
using RentaNia.Views;
using Java.IO;
using Elteza.Metrics.Common;
using View = Android.Views.View;
using Button = Android.Widget.Button;
using ImageButton = Android.Widget.ImageButton;

[assembly: ExportRenderer(typeof(CameraPage), typeof(CameraPageRenderer))]
namespace RentaNia.Droid.ExtendedControls
{
    public class CameraPageRenderer : PageRenderer, TextureView.ISurfaceTextureListener
    {
        /// <summary>
        /// Since one screen of the tablet is small and other is big when the device is rotated, the textureView is resized by image source ratio and therefore uses all available preview frame size.
        /// For other devices (all are supposed to use Android9. and newer) to have smaller textureView buttons are rotated.
        /// Due to UI layout, preview is scalled and cut by half by Width
        /// </summary>
        private const int SmallTextureViewOffset = 70;
        /// <summary>
        /// These margins are in dp and are converted to pixels by DpToPxHelper in UpdateViewSizes;
        /// only tablets use them.
        /// </summary>
        private const int BigButtonOffset = 30;
        private const int MediumButtonViewOffset = 25;
        private const int SmallButtonViewOffset = 5;
        /// <summary>
        /// The longest time, in milliseconds, that a shutter tap waits for TakePhoto before the
        /// button is enabled again.
        /// </summary>
        private const int TakingPhotoAwaitTime = 2000;
        /// <summary>
        /// Milliseconds after a camera switch during which isTapped stays set, so every other
        /// button tap is ignored.
        /// </summary>
        private const int ToggleCameraDelay = 1000;
        private const string CameraPageRendererName = nameof(CameraPageRenderer);
        /// <summary>
        /// Guards the check-and-set of isTapped so that two tap handlers cannot both get past the
        /// check.
        /// </summary>
        private object keyLock = new object();
        /// <summary>
        /// Camera id passed to CameraManager as a string. It starts at 0, and
        /// ToggleCameraButtonTapped flips it between 0 and 1.
        /// </summary>
        private int cameraType;
        private ImageButton takePhotoButton;
        private ImageButton toggleFlashButton;
        private ImageButton toggleCameraButton;
        private Button backButton;
        private ImageButton galleryButton;
        private View view;
        private RentaNia.Views.CameraPage cameraPage;
        private Activity activity;
        private AutoFitTextureView textureView;
        private ICameraService cameraService;
        /// <summary>
        /// Set once the preview surface first becomes available; until then OnAppearing and
        /// OnLayout leave the camera alone.
        /// </summary>
        private bool isPreviewInitialized;
        /// <summary>
        /// True while a button action runs; every tap handler returns early while it is set.
        /// </summary>
        private bool isTapped;
        /// <summary>
        /// True while the gallery command runs; while it is set, the page's BackButtonActionCommand
        /// cannot execute.
        /// </summary>
        private bool isGalleryOpened;
        private CameraOrientationEventListener orientationListener;
        private IMvxLog logger;
        private IMetrics metrics;

        /// <summary>
        /// The logger and metrics are resolved from the MvvmCross container here, so every later
        /// handler and catch block can use them.
        /// </summary>
        public CameraPageRenderer(Context context) : base(context)
        {
            logger = Mvx.IoCProvider.Resolve<IMvxLog>();
            metrics = Mvx.IoCProvider.Resolve<IMetrics>();
        }

        /// <summary>
        /// Starts the camera only now that a preview surface exists. It relies on OnElementChanged
        /// having already created orientationListener and cameraService. The saved flash flag is
        /// applied to the new session before the preview is marked as initialized.
        /// </summary>
        public void OnSurfaceTextureAvailable(global::Android.Graphics.SurfaceTexture surface, int width, int height)
        {
            orientationListener.Enable();
            cameraService.PrepareAndStartCamera();
            cameraService.ToggleFlash(cameraPage.IsFlashEnabled);
            SetFlashIcon();
            isPreviewInitialized = true;
        }

        /// <summary>
        /// Stops orientation tracking and closes the camera. Returning true lets the TextureView
        /// release the surface texture itself.
        /// </summary>
        public bool OnSurfaceTextureDestroyed(global::Android.Graphics.SurfaceTexture surface)
        {
            orientationListener.Disable();
            cameraService.CloseCamera();
            return true;
        }

        /// <summary>
        /// Size changes and per-frame updates need no handling.
        /// </summary>
        public void OnSurfaceTextureSizeChanged(global::Android.Graphics.SurfaceTexture surface, int width, int height)
        {
        }

        public void OnSurfaceTextureUpdated(global::Android.Graphics.SurfaceTexture surface)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Page> e)
        {
            // Run base
            base.OnElementChanged(e);

            // Setup runs only on a first attachment; a replaced element or a detach returns
            // without building the view again.
            if (e.OldElement != null || this.Element == null)
                return;

            try
            {
                // Get the cameraPage
                cameraPage = this.Element as RentaNia.Views.CameraPage;
                if (cameraPage != null)
                {
                    // The back command cannot execute while the gallery is open, so a back request
                    // cannot close the page during a pick.
                    cameraPage.BackButtonActionCommand = new MvvmCross.Commands.MvxAsyncCommand(() => BackButtonAction(), () => !isGalleryOpened);
                }

                // Setup UI
                SetupUserInterface();
                // Setup Logic
                orientationListener = new CameraOrientationEventListener(activity);
                // Needs textureView from SetupUserInterface and the page's commands. cameraType is
                // still 0 here, so the first camera opened is id 0.
                cameraService = CameraServiceFactory.GetCameraService(activity, textureView, cameraPage?.TakeImageCommand, cameraPage?.ClosePageCommand, cameraType);
                // Touches on the preview go to the camera service, which acts as the touch
                // listener.
                textureView.SetOnTouchListener(cameraService);
                // Must run after orientationListener is created, because its event is subscribed
                // in this call.
                SubscribeEventHandlers();
                // The orientation info must exist before the next line reads its Orientation.
                SetupCameraOrientationInfo();
                textureView.UpdateTextureViewSize(activity, cameraService.CameraOrientationInfo.Orientation);
                UpdateViewSizes();

                // Add view
                this.AddView(view);
            }
            catch (Exception ex)
            {
                // Any setup failure is logged and swallowed. The view is then not added, so no
                // camera UI appears.
                logger.ErrorException($"{CameraPageRendererName} OnElementChanged", ex);
            }
        }

        private void SetupCameraOrientationInfo()
        {
            // Orientation info is built only when the service has none, so any value the service
            // already holds is kept.
            if(cameraService !=null && cameraService.CameraOrientationInfo == null)
            {
                // CameraOrientationHelper turns the display rotation into its reverse, and that is
                // stored together with the configuration orientation.
                SurfaceOrientation reverseSurfaceOrientation = CameraOrientationHelper.GetReverseSurfaceOrientation(activity.WindowManager.DefaultDisplay.Rotation);
                cameraService.CameraOrientationInfo = new CameraOrientationInfo(reverseSurfaceOrientation, activity.Resources.Configuration.Orientation);
                logger.Info($"{CameraPageRendererName} SetupCameraOrientationInfo Orientation {activity.Resources.Configuration.Orientation}, rotation {reverseSurfaceOrientation} ");
            }
        }

        private void OnAppearing(object sender, EventArgs e)
        {
            // Restarts only a preview that was already running; before the surface exists,
            // OnSurfaceTextureAvailable does the first start. The camera is closed before it is
            // started again, and the flash flag is applied to the new session.
            if (isPreviewInitialized)
            {
                cameraService.CloseCamera();
                cameraService.PrepareAndStartCamera();
                cameraService.ToggleFlash(cameraPage.IsFlashEnabled);
            }
        }

        private void OnDisappearing(object sender, EventArgs e)
        {
            // Closes the camera whenever the page is hidden; OnAppearing opens it again.
            if (cameraService != null)
            {
                cameraService.CloseCamera();
            }
        }

         private bool IsFlashAvailable()
         {
             // Reads flash support for the current cameraType id. A failed lookup gives false,
             // which hides the flash button.
             var characteristics = GetCameraCharacteristics(cameraType);
             return characteristics != null && (bool)characteristics.Get(CameraCharacteristics.FlashInfoAvailable);
         }

        private bool IsFrontCameraAvailable()
        {
            // Checks only camera id 1, comparing its lens facing with 0, the Camera2 front-facing
            // value. If id 1 cannot be read, the result is false.
            var characteristics = GetCameraCharacteristics(1);
            return characteristics != null && (int)characteristics.Get(CameraCharacteristics.LensFacing) == 0;
        }

         private CameraCharacteristics GetCameraCharacteristics(int type = 0)
         {
            try
            {
                // Camera2 uses string ids, so the int is converted; for example, 1 becomes "1".
                // Any exception, such as one for an unknown id, is tracked, logged and turned into
                // null.
                var manager = (CameraManager)this.activity.GetSystemService(Context.CameraService);
                return manager.GetCameraCharacteristics(type.ToString());
            }
            catch (Exception ex)
            {
                metrics.TrackError("Failed to get camera characteristics", null, ex);
                logger.ErrorException($"{CameraPageRendererName} Failed getting camera characteristics", ex);
                return null;
            }
        }

        private void SetupUserInterface()
        {
            // Nothing is built unless the renderer's context is an Activity; later steps rely on
            // activity and the views found here.
            activity = this.Context as Activity;

            if (activity != null)
            {
                // Inflated without being attached. OnElementChanged adds it to the renderer after
                // setup, and OnLayout sizes it.
                view = activity.LayoutInflater.Inflate(Resource.Layout.takePhotoLayout, this, false);

                textureView = (AutoFitTextureView)view.FindViewById(Resource.Id.texture);
                // The renderer itself receives the surface callbacks that start and stop the
                // camera.
                textureView.SurfaceTextureListener = this;

                takePhotoButton = view.FindViewById<ImageButton>(Resource.Id.takePhotoButton);

                toggleFlashButton = view.FindViewById<ImageButton>(Resource.Id.toggleFlashButton);
                // Flash visibility is decided here, using the activity set above and the starting
                // camera id.
                SetupToggleFlashButtonVisibility();
                
                backButton = view.FindViewById<Button>(Resource.Id.backButton);
                // Reads cameraPage, so the page must be assigned before this method runs.
                backButton.Text = cameraPage.CancelButtonText;

                toggleCameraButton = view.FindViewById<ImageButton>(Resource.Id.toggleCameraButton);

                galleryButton = view.FindViewById<ImageButton>(Resource.Id.galleryButton);

                // Invisible rather than Gone keeps the button's space in the layout when id 1 is
                // not a front camera.
                toggleCameraButton.Visibility = IsFrontCameraAvailable() ? ViewStates.Visible : ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Change button layout positions and textureView scalable size based on devices idiom.
        /// </summary>
        private void UpdateViewSizes()
        {
            // Only tablets get custom placement; other device types keep the positions from the
            // layout file.
            if (Xamarin.Essentials.DeviceInfo.Idiom != DeviceIdiom.Tablet)
            {
                return;
            }

            // Uses the orientation held by the camera service if there is one, and otherwise the
            // current configuration.
            var orientation = cameraService?.CameraOrientationInfo?.Orientation ?? activity.Resources.Configuration.Orientation;

            logger.Info($"{CameraPageRendererName} UpdateViewSizes Orientation {orientation}");

            // In portrait, the preview is pushed down by a top margin. The flash and gallery
            // buttons sit in the top corners, the camera switch at bottom right, the shutter at
            // bottom centre and the back button at bottom left.
            if (orientation == Android.Content.Res.Orientation.Portrait)
            {
                var textureViewParams = (FrameLayout.LayoutParams)textureView.LayoutParameters;
                textureViewParams.SetMargins(0, DpToPxHelper.DpToPx(SmallTextureViewOffset, activity), 0, 0);
                // Assigning LayoutParameters back requests a new layout, so the margins take
                // effect.
                textureView.LayoutParameters = textureViewParams;

                var toggleFlashButtonParams = (FrameLayout.LayoutParams)toggleFlashButton.LayoutParameters;
                toggleFlashButtonParams.SetMargins(DpToPxHelper.DpToPx(MediumButtonViewOffset, activity), DpToPxHelper.DpToPx(BigButtonOffset, activity), 0, 0);
                toggleFlashButtonParams.Gravity = GravityFlags.Left | GravityFlags.Top;
                toggleFlashButton.LayoutParameters = toggleFlashButtonParams;

                var galleryButtonParams = (FrameLayout.LayoutParams)galleryButton.LayoutParameters;
                galleryButtonParams.SetMargins(0, DpToPxHelper.DpToPx(BigButtonOffset, activity), DpToPxHelper.DpToPx(MediumButtonViewOffset, activity), 0);
                galleryButtonParams.Gravity = GravityFlags.Top | GravityFlags.Right;
                galleryButton.LayoutParameters = galleryButtonParams;

                var toggleCameraButtonParams = (FrameLayout.LayoutParams)toggleCameraButton.LayoutParameters;
                toggleCameraButtonParams.SetMargins(0, 0, DpToPxHelper.DpToPx(MediumButtonViewOffset, activity), DpToPxHelper.DpToPx(BigButtonOffset, activity));
                toggleCameraButtonParams.Gravity = GravityFlags.Right | GravityFlags.Bottom;
                toggleCameraButton.LayoutParameters = toggleCameraButtonParams;

                var takePhotoButtonParams = (FrameLayout.LayoutParams)takePhotoButton.LayoutParameters;
                takePhotoButtonParams.SetMargins(0, 0, 0, DpToPxHelper.DpToPx(SmallButtonViewOffset, activity));
                takePhotoButtonParams.Gravity = GravityFlags.Bottom | GravityFlags.CenterHorizontal;
                takePhotoButton.LayoutParameters = takePhotoButtonParams;

                var backButtonParams = (FrameLayout.LayoutParams)backButton.LayoutParameters;
                backButtonParams.SetMargins(DpToPxHelper.DpToPx(MediumButtonViewOffset, activity), 0, 0, DpToPxHelper.DpToPx(BigButtonOffset, activity));
                backButtonParams.Gravity = GravityFlags.Left | GravityFlags.Bottom;
                backButton.LayoutParameters = backButtonParams;
            }
            else
            {
                // In landscape, the preview is pushed right by a left margin. The gallery button
                // sits at top left, the camera switch at top right, the flash at bottom left, and
                // the shutter is centred on the right edge.
                var textureViewParams = (FrameLayout.LayoutParams)textureView.LayoutParameters;
                textureViewParams.SetMargins(DpToPxHelper.DpToPx(SmallTextureViewOffset, activity), 0, 0, 0);
                textureView.LayoutParameters = textureViewParams;

                var toggleFlashButtonParams = (FrameLayout.LayoutParams)toggleFlashButton.LayoutParameters;
                toggleFlashButtonParams.SetMargins(DpToPxHelper.DpToPx(MediumButtonViewOffset, activity), 0, 0, DpToPxHelper.DpToPx(BigButtonOffset, activity));
                toggleFlashButtonParams.Gravity = GravityFlags.Left | GravityFlags.Bottom;
                toggleFlashButton.LayoutParameters = toggleFlashButtonParams;

                var galleryButtonParams = (FrameLayout.LayoutParams)galleryButton.LayoutParameters;
                galleryButtonParams.SetMargins(DpToPxHelper.DpToPx(MediumButtonViewOffset, activity), DpToPxHelper.DpToPx(BigButtonOffset, activity), 0, 0);
                galleryButtonParams.Gravity = GravityFlags.Left | GravityFlags.Top;
                galleryButton.LayoutParameters = galleryButtonParams;

                var toggleCameraButtonParams = (FrameLayout.LayoutParams)toggleCameraButton.LayoutParameters;
                toggleCameraButtonParams.SetMargins(0, DpToPxHelper.DpToPx(MediumButtonViewOffset, activity), DpToPxHelper.DpToPx(BigButtonOffset, activity), 0);
                toggleCameraButtonParams.Gravity = GravityFlags.Right | GravityFlags.Top;
                toggleCameraButton.LayoutParameters = toggleCameraButtonParams;

                var takePhotoButtonParams = (FrameLayout.LayoutParams)takePhotoButton.LayoutParameters;
                takePhotoButtonParams.SetMargins(0, 0, DpToPxHelper.DpToPx(MediumButtonViewOffset, activity), DpToPxHelper.DpToPx(SmallButtonViewOffset, activity));
                takePhotoButtonParams.Gravity = GravityFlags.Right | GravityFlags.CenterVertical;
                takePhotoButton.LayoutParameters = takePhotoButtonParams;

                var backButtonParams = (FrameLayout.LayoutParams)backButton.LayoutParameters;
                backButtonParams.SetMargins(DpToPxHelper.DpToPx(MediumButtonViewOffset, activity), 0, 0, DpToPxHelper.DpToPx(BigButtonOffset, activity));
                backButtonParams.Gravity = GravityFlags.Right | GravityFlags.Bottom;
                backButton.LayoutParameters = backButtonParams;
            }
        }

        private void SetupToggleFlashButtonVisibility()
        {
            // Runs again after each camera switch, because flash support is read for the current
            // camera id.
            toggleFlashButton.Visibility = IsFlashAvailable() ? ViewStates.Visible : ViewStates.Invisible;
        }

        private void SubscribeEventHandlers()
        {
            // Hooks up all five buttons, page appearance and orientation events. OnElementChanged
            // calls this only after orientationListener exists.
            this.takePhotoButton.Click += TakePhotoButtonTapped;
            this.toggleFlashButton.Click += ToggleFlashButtonTapped;
            this.backButton.Click += BackButtonTapped;
            this.toggleCameraButton.Click += ToggleCameraButtonTapped;
            this.galleryButton.Click += GalleryButtonTapped;
            this.cameraPage.Appearing += OnAppearing;
            this.cameraPage.Disappearing += OnDisappearing;
            this.orientationListener.CameraOrientationChanged += OnOrientationChanged;
        }

        private void UnsubscribeEventHandlers()
        {
            // Each reference is null-checked, so this can run even if setup stopped part way.
            if (takePhotoButton != null)
            {
                takePhotoButton.Click -= TakePhotoButtonTapped;
            }
            if (toggleFlashButton != null)
            {
                toggleFlashButton.Click -= ToggleFlashButtonTapped;
            }
            if (toggleCameraButton != null)
            {
                toggleCameraButton.Click -= ToggleCameraButtonTapped;
            }
            if (backButton != null)
            {
                backButton.Click -= BackButtonTapped;
            }
            if (cameraPage != null)
            {
                cameraPage.Appearing -= OnAppearing;
                cameraPage.Disappearing -= OnDisappearing;
            }
            if (galleryButton != null)
            {
                galleryButton.Click -= GalleryButtonTapped;
            }
        }

        private void OnOrientationChanged(object sender, CameraOrientationInfo cameraOrientationInfo)
        {
            // The new info is stored on the service first, because UpdateViewSizes reads it and
            // the service then updates its own orientation from it.
            logger.Info($"{CameraPageRendererName} OnOrientationChanged info rotation= {cameraOrientationInfo.Rotation}, orientation {cameraOrientationInfo.Orientation}");
            this.cameraService.CameraOrientationInfo = cameraOrientationInfo;
            UpdateViewSizes();
            this.cameraService.UpdateOrientation();
        }

        private async void ToggleCameraButtonTapped(object sender, EventArgs e)
        {
            // Check-and-set under keyLock: only the first of several overlapping taps goes on, and
            // the others return at once.
            lock (keyLock)
            {
                if (isTapped)
                    return;
                isTapped = true;
            }

            // Flips the id, so 0 becomes 1 and 1 becomes 0, then checks flash again for the new id
            // before switching the camera.
            cameraType = cameraType == 0 ? 1 : 0;
            SetupToggleFlashButtonVisibility();
            logger.Info($"{CameraPageRendererName} ToggleCameraButtonTapped type= {(CameraFacing)cameraType}");
            cameraService.ToggleCamera(cameraType);

            // isTapped stays set for ToggleCameraDelay, so all buttons ignore taps for one second
            // after a switch.
            await Task.Delay(ToggleCameraDelay);
            isTapped = false;
        }

        private async void BackButtonTapped(object sender, EventArgs e)
        {
            lock (keyLock)
            {
                if (isTapped)
                    return;
                isTapped = true;
            }

            // isTapped is cleared only after the close command has completed.
            await BackButtonAction();
            isTapped = false;
        }

        /// <summary>
        /// Handlers are removed before closing so no tap reaches a page that is being closed;
        /// returns a completed task when no close command exists.
        /// </summary>
        private Task BackButtonAction()
        {
            UnsubscribeEventHandlers();
            return cameraPage.ClosePageCommand?.ExecuteAsync() ?? Task.CompletedTask;
        }

        private void ToggleFlashButtonTapped(object sender, EventArgs e)
        {
            lock (keyLock)
            {
                if (isTapped)
                    return;
                isTapped = true;
            }

            // The flag is stored on the page, so camera restarts in OnAppearing and
            // OnSurfaceTextureAvailable apply the chosen setting again.
            cameraPage.IsFlashEnabled = !cameraPage.IsFlashEnabled;
            cameraService.ToggleFlash(cameraPage.IsFlashEnabled);
            SetFlashIcon();
            logger.Info($"{CameraPageRendererName} ToggleFlashButtonTapped IsFlashEnabled= {cameraPage.IsFlashEnabled}");
            isTapped = false;
        }

        private async void TakePhotoButtonTapped(object sender, EventArgs e)
        {
            // The shutter button is also disabled inside the lock, so the user sees that a capture
            // is in progress.
            lock (keyLock)
            {
                if (isTapped)
                    return;
                isTapped = true;

                // Make the button unclickable
                takePhotoButton.Enabled = false;
            }

            logger.Info($"{CameraPageRendererName} TakePhotoButton tapped");

            // Waits for the photo or for TakingPhotoAwaitTime (2000 ms), whichever ends first. The
            // timeout does not cancel the capture, and WhenAny does not rethrow a failure from it.
            await Task.WhenAny(cameraService.TakePhoto(), Task.Delay(TakingPhotoAwaitTime));

            await Task.Delay(100); // just in case if any task needed

            // The flag and the button are restored together under the lock, so a new tap never
            // sees one changed without the other.
            lock (keyLock)
            {
                isTapped = false;
                takePhotoButton.Enabled = true;
                logger.Info($"{CameraPageRendererName} TakePhotoButton enabled");
            }
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);

            // The inflated view is measured at exactly the renderer's size and laid out from its
            // origin. For example, bounds l=0, r=1080, t=0, b=1920 give a 1080 by 1920 view.
            int msw = MeasureSpec.MakeMeasureSpec(r - l, MeasureSpecMode.Exactly);
            int msh = MeasureSpec.MakeMeasureSpec(b - t, MeasureSpecMode.Exactly);
            view.Measure(msw, msh);
            view.Layout(0, 0, r - l, b - t);

            // Once the preview is running, each layout pass lets the service check the orientation
            // again.
            if (isPreviewInitialized)
            {
                cameraService.UpdateOrientation();
            }
        }

        private void SetFlashIcon()
        {
            // The icon follows the page's flash flag.
            toggleFlashButton.SetImageResource(cameraPage.IsFlashEnabled ? Resource.Drawable.flash : Resource.Drawable.no_flash);
        }

        private async void GalleryButtonTapped(object sender, EventArgs e)
        {
            lock (keyLock)
            {
                if (isTapped)
                    return;
                isTapped = true;
                // Also marks the gallery as open, which disables the page's back command until the
                // gallery command finishes.
                isGalleryOpened = true;
            }

            logger.Info($"{CameraPageRendererName} GalleryButton tapped");

            try
            {
                await cameraPage.OpenGalleryCommand.ExecuteAsync();
            }
            catch (Exception ex)
            {
                logger.ErrorException($"{CameraPageRendererName} Failed opening gallery", ex);
            }

            // Both flags are reset whether the gallery command succeeded or threw.
            isTapped = false;
            isGalleryOpened = false;
        }
    }
}
