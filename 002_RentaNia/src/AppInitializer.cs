/*
 * MvvmCross application setup that registers shared services in the IoC container and then picks
 * the first view model. Initialize registers the text provider, view models, connection,
 * permissions, command helper and metrics before ConfigureStartApp resolves the device, login and
 * settings services. The start screen is chosen in order: tutorial if it is not completed,
 * projects if a user is logged in, otherwise login.
 */
using RentaNia.Views;
using MvvmCross; 
using MvvmCross.ViewModels;
using Resx = Localization.Resources.Strings;
using MvvmCross.Plugin.ResxLocalization;
using MvvmCross.Localization;
using MvvmCross.IoC;
using ViewModels;
using CrossCutting.Interfaces;
using CrossCutting.Services;
using MvvmCross.Commands;
using BusinessLogic.Interfaces;
using Elteza.Metrics.AppCenter;
using Elteza.Metrics.Common;


namespace RentaNia
{
    public class AppInitializer : MvxApplication
    {
        public override void Initialize()
        {
            Mvx.IoCProvider.RegisterSingleton<IMvxTextProvider>(new MvxResxTextProvider(Resx.ResourceManager));

            ViewModelsInitializer.Init();

            // Lazy singletons are built on first resolve, not at registration.
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IConnection, Connection>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IDevicePermissions, DevicePermissions>();
            Mvx.IoCProvider.RegisterType<IMvxCommandHelper, MvxStrongCommandHelper>();

            // Generic Metrics service
            Mvx.IoCProvider.RegisterType<IMetrics, AppCenterMetrics>();

            ConfigureStartApp();
        }

        void ConfigureStartApp()
        {
            var deviceInfo = Mvx.IoCProvider.Resolve<IDeviceInfoService>();
            var loginService = Mvx.IoCProvider.Resolve<ILoginService>();
            var settingsStorage = Mvx.IoCProvider.Resolve<ISettingsStorageService>();

            // On a first launch, secure login data is cleared before the login check below, so
            // that check sees the cleared state.
            if (deviceInfo.IsFirstApplicationLaunch)
                loginService.ClearUserSecureData();

            // Set on every start, regardless of which screen is chosen.
            settingsStorage.ShouldCheckSurveyAvailability = true;

            if (!settingsStorage.IsTutorialCompleted)
            {
                Mvx.IoCProvider.ConstructAndRegisterSingleton<IMvxAppStart, MvxAppStart<TutorialPageViewModel>>();
            }
            else if (loginService.IsUserLogedIn())
            {
                Mvx.IoCProvider.ConstructAndRegisterSingleton<IMvxAppStart, MvxAppStart<ProjectsPageViewModel>>();
            }
            else
            {
                Mvx.IoCProvider.ConstructAndRegisterSingleton<IMvxAppStart, MvxAppStart<LoginPageViewModel>>();
            }
        }

    }
}
