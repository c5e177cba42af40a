/*
 * MvvmCross Forms setup for Android: it registers the platform implementations of the shared
 * service interfaces in the IoC container, turns off MvvmCross's default log provider, and
 * publishes the created page presenter as a singleton so other code can resolve it.
 */
using Android.Content;
using AndroidX.AppCompat.Widget;
using CrossCutting.Interfaces;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Exceptions;
using MvvmCross.Forms.Platforms.Android.Core;
using MvvmCross.Forms.Presenters;
using MvvmCross.IoC;
using MvvmCross.Logging;
using MvvmCross.Platforms.Android.LogProviders;
using Plugin.Media;
using Plugin.Media.Abstractions;

namespace RentaNia.Droid
{
    public class Setup : MvxFormsAndroidSetup<AppInitializer, App>
    {
        public override MvxLogProviderType GetDefaultLogProviderType() => MvxLogProviderType.None;

        protected override void InitializeFirstChance()
        {
            // These registrations run before base.InitializeFirstChance so they exist before the
            // framework continues setup; RegisterType builds a new instance on each resolve.
            Mvx.IoCProvider.RegisterType<ILocalStorageHelper, Helpers.LocalStorageHelper>();
            Mvx.IoCProvider.RegisterType<IBackgroundTaskService, Helpers.BackgroundTaskService>();
            Mvx.IoCProvider.RegisterType<IDeviceSettingsOpener, Helpers.DeviceSettingsOpener>();
            Mvx.IoCProvider.RegisterType<IImageCompressor, Helpers.ImageCompressor>();
            Mvx.IoCProvider.RegisterType<ICrossSnackbar, Helpers.CrossSnackbar>();
            Mvx.IoCProvider.RegisterType<IPlatformLinkService, Helpers.PlatformLinkService>();
            Mvx.IoCProvider.RegisterType<IResetMediaService, Helpers.ResetMediaService>();
            Mvx.IoCProvider.RegisterType<IFlashLightDetectHelper, Helpers.FlashLightDetectHelper>();
            Mvx.IoCProvider.RegisterType<IRegionHelper, CrossCutting.Services.RegionHelper>();

            // IMedia is a lazy singleton: the MediaImplementation is built on first resolve and
            // shared afterwards.
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IMedia>(() => new MediaImplementation());

            base.InitializeFirstChance();
        }

        protected override IMvxFormsPagePresenter CreateFormsPagePresenter(IMvxFormsViewPresenter viewPresenter)
        {
            var formsPagePresenter = base.CreateFormsPagePresenter(viewPresenter);

            // Registered under IMvxFormsPagePresenter, so resolving that interface returns the
            // same presenter the framework uses.
            Mvx.IoCProvider.RegisterSingleton(formsPagePresenter);

            return formsPagePresenter;
        }
    }
}
