/*
 * Hosts the Android side of a Xamarin.Forms app run through MvvmCross. OnCreate sets up platform
 * plugins and renderers before the base activity starts, then records the device locale. A later
 * language change reaching OnConfigurationChanged switches the thread and text-provider cultures
 * and relaunches the app. The hardware back button and the toolbar share one routine: it closes
 * popups first, then lets certain pages handle back through their own command, and otherwise falls
 * back to default handling.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Webkit;
using AndroidX.AppCompat.Widget;
using Elteza.Metrics.Logging;
using Java.Util;
using RentaNia.Droid.Extensions;
using RentaNia.Droid.Extensions.WebView;
using RentaNia.Droid.Helpers;
using RentaNia.Helpers;
using RentaNia.Views;
using MvvmCross.Commands;
using MvvmCross.Forms.Platforms.Android.Views;
using MvvmCross.Localization;
using MvvmCross.Platforms.Android;
using MvvmCross.Plugin.ResxLocalization;
using Plugin.CurrentActivity;
using Plugin.Media;
using Plugin.Permissions;
using Refractored.XamForms.PullToRefresh.Droid;
using Rg.Plugins.Popup.Services;
using System;
using System.Globalization;
using System.Linq;
using System.Runtime;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms.Platform.Android;
using ZXing.Net.Mobile.Android;

namespace RentaNia.Droid
{
    /// <summary>
    /// Because Locale is listed in ConfigurationChanges, a language change is delivered to
    /// OnConfigurationChanged instead of recreating the activity.
    /// </summary>
    [Activity(Label = "@string/AppName", Icon = "@mipmap/appicon", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/MainThemeWithBackground", LaunchMode = LaunchMode.SingleTask, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.Locale | ConfigChanges.LayoutDirection)]
    public class MainActivity : MvxFormsAppCompatActivity<Setup, AppInitializer, App>
    {
        /// <summary>
        /// Static, so it outlives a single activity instance; it is null until the first check,
        /// which therefore only records the locale.
        /// </summary>
        private static Locale lastCurrentLocale = null;
        /// <summary>
        /// Page the back handler last acted on; comparing it with the top page lets a repeated
        /// press on an unchanged page be ignored.
        /// </summary>
        private Xamarin.Forms.Page currentPage;

        protected override void OnCreate(Bundle bundle)
        {
            this.TurnOnFullSensorOrientationMode();
            // Layout resources are assigned before base.OnCreate, which builds the Forms activity
            // that uses them.
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            Xamarin.Essentials.Platform.Init(this, bundle);
            Rg.Plugins.Popup.Popup.Init(this, bundle);
            CrossCurrentActivity.Current.Init(this, bundle);
            CrossMedia.Current.Initialize();
            PullToRefreshLayoutRenderer.Init();
            Acr.UserDialogs.UserDialogs.Init(this);
            // The handler is attached before the renderer is initialized, so every native WebView
            // it creates later passes through OnFormsWebViewChanged.
            FormsWebViewRenderer.OnControlChanged += OnFormsWebViewChanged;
            FormsWebViewRenderer.Initialize();
            global::Xamarin.Forms.Forms.Init(this, bundle, this.GetResourceAssembly());
            // Relies on CrossCurrentActivity having been initialized above to supply the activity.
            Android.Glide.Forms.Init(CrossCurrentActivity.Current.Activity);

            CarouselView.FormsPlugin.Android.CarouselViewRenderer.Init();
            InitZXing();

            // Replaces the background theme named in the Activity attribute before base.OnCreate
            // inflates any views.
            SetTheme(Resource.Style.MainTheme);
            base.OnCreate(bundle);
            Window.SetSoftInputMode(Android.Views.SoftInput.AdjustResize);

            CheckLocaleChangesAndSetCurrent(Resources.Configuration.Locale);

        }

        protected override async void RunAppStart(Android.OS.Bundle bundle)
        {
            // This async void override returns to its caller at the await, so the base start runs
            // about 100 ms after the call.
            await Task.Delay(100);
            base.RunAppStart(bundle);
        }

        private void InitZXing()
        {
            ExtendedControls.ExtendedZXingScannerViewRenderer.Init();
            ExtendedControls.BarcodeImageViewRenderer.Init();
        }

        private void OnFormsWebViewChanged(object sender, Android.Webkit.WebView webView)
        {
            // JavaScript runs, but pages loaded from file URLs cannot reach other files or
            // origins, and nothing is cached between loads.
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.AllowFileAccessFromFileURLs = false;
            webView.Settings.AllowUniversalAccessFromFileURLs = false;

            webView.Settings.SetRenderPriority(WebSettings.RenderPriority.High);
            webView.Settings.CacheMode = CacheModes.NoCache;
            webView.SetLayerType(Android.Views.LayerType.Hardware, null);
        }

        public override async void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            // The base class sees the result first; both permission helpers receive the same
            // arrays about 200 ms later.
            await Task.Delay(200);

            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            PermissionsHandler.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        public override void OnBackPressed()
        {

            // An open popup takes precedence over page navigation; PopAsync is not awaited, so the
            // press returns at once.
            if (PopupNavigation.Instance.PopupStack.Any())
            {

                PopupNavigation.Instance.PopAsync();
                return;
            }

            var lastPage = GetLastPage();

            // Example: if the top page is neither a SettingsPage nor an ItemDetailsPage and is the
            // same page as on the last handled press, the press is ignored. At start-up, an empty
            // page tree gives null, which equals the null currentPage, so back is ignored too.
            if (!(currentPage is SettingsPage) && !(currentPage is ItemDetailsPage) && currentPage == lastPage)
                return;

            currentPage = lastPage;

            // The page types are tried in turn; the first non-null command runs without being
            // awaited and ends the handling.
            var backButtonCommand = (lastPage as SettingsPage)?.BackButtonActionCommand;

            if (backButtonCommand != null)
            {
                backButtonCommand.ExecuteAsync();
                return;
            }

            backButtonCommand = (lastPage as ItemDetailsPage)?.BackButtonActionCommand;

            if (backButtonCommand != null)
            {
                backButtonCommand.ExecuteAsync();
                return;
            }

            backButtonCommand = (lastPage as CameraPage)?.BackButtonActionCommand;

            if (backButtonCommand != null)
            {
                backButtonCommand.ExecuteAsync();
                return;
            }

            Elteza.Metrics.Logging.LogHelper.WriteEntry(LogCategory.Debug, "Back Button Pressed**********", Elteza.Metrics.Logging.LogSeverity.Information);

            // Only pages without their own back command reach the default Android back behaviour.
            base.OnBackPressed();
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            CheckLocaleChangesAndSetCurrent(newConfig.Locale);
        }

        private void CheckLocaleChangesAndSetCurrent(Locale currentLocale)
        {
            // Only the language is compared, so en-US to en-GB causes no restart, but en to fr
            // does.
            if (lastCurrentLocale is object && lastCurrentLocale.Language != currentLocale.Language)
            {
                SetLanguage(currentLocale);
                RestartApp();
            }
            lastCurrentLocale = currentLocale;
        }

        private void RestartApp()
        {
            // App state is reset before the launch intent starts the app again, with ClearTop set
            // on the intent.
            MvvmCross.Mvx.IoCProvider.Resolve<IAppReset>().Reset();

            Android.Content.Intent intent = BaseContext.PackageManager.GetLaunchIntentForPackage(BaseContext.PackageName);
            intent.AddFlags(Android.Content.ActivityFlags.ClearTop);
            StartActivity(intent);
        }

        private void SetLanguage(Locale locale)
        {
            CultureInfo culture = locale.ToCultureInfo();
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;

            // The culture is pushed to the text provider only when it is the resx-based one; other
            // providers keep their language.
            if (MvvmCross.Mvx.IoCProvider.Resolve<IMvxTextProvider>() is MvxResxTextProvider textProvider)
            {
                textProvider.CurrentLanguage = culture;
            }
        }

        public void Toolbar_NavigationClick(object sender, Toolbar.NavigationClickEventArgs e)
        {
            // Toolbar navigation goes through the same popup and page checks as the hardware back
            // button.
            OnBackPressed();
        }

        private Xamarin.Forms.Page GetLastPage()
        {
            var formsPagePresenter = MvvmCross.Mvx.IoCProvider.Resolve<MvvmCross.Forms.Presenters.IMvxFormsPagePresenter>();

            // The last entry of the presenter's page tree is treated as the top page; an empty
            // tree yields null.
            return formsPagePresenter.CurrentPageTree.LastOrDefault();
        }
    }
}
