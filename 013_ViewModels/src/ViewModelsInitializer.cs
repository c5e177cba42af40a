/*
 * Registers the app's view model parts, services, helpers and comparers with the MvvmCross IoC
 * container, then hands over to the business-logic initializer. Init is the entry point and
 * expects Mvx.IoCProvider to be set up before it runs; sub view models are registered first, then
 * services and helpers, and BLInitializer.Init is called last. Most types are registered as
 * transient, so every resolution builds a new instance, while a handful are singletons whose
 * single instance is handed to every consumer that resolves them.
 */
using Acr.UserDialogs;
using BusinessLogic;
using BusinessLogic.Helpers;
using BusinessLogic.Interfaces;
using BusinessLogic.Services;
using CrossCutting.Interfaces;
using CrossCutting.Services;
using MvvmCross;
using MvvmCross.IoC;
using Plugin.Messaging;
using SyncMachine.Interfaces;
using SyncMachine.Services;
using ViewModels.Extensions.Comparers;
using ViewModels.Extensions.Comparers.Interfaces;
using ViewModels.Helpers;
using ViewModels.Interfaces;
using ViewModels.SectionRows;
using ViewModels.SubViewModels;
using ViewModels.SubViewModels.ItemDetailsViewModels;
using ViewModels.SubViewModels.ItemsViewModel;
using ViewModels.SubViewModelsInterfaces;
using ViewModels.SubViewModelsInterfaces.ItemDetailsViewModels;
using ViewModels.SubViewModelsInterfaces.ItemsViewModel;
using IMessaging = Plugin.Messaging.IMessaging;
using CrossMessaging = Plugin.Messaging.CrossMessaging;

namespace ViewModels
{
    public class ViewModelsInitializer
    {
        public static void Init()
        {
            InitSubViewModels();
            // RegisterType builds a new instance on each resolve, so two view models asking for
            // ILoginService get separate objects.
            Mvx.IoCProvider.RegisterType<ILoginService, LoginService>();
            Mvx.IoCProvider.RegisterType<IUserDataService, UserDataService>();
            Mvx.IoCProvider.RegisterType<IHierarchyService, HierarchyService>();
            Mvx.IoCProvider.RegisterType<IPenetrationService, PenetrationService>();
            Mvx.IoCProvider.RegisterType<IPenetrationValidationService, PenetrationValidationService>();
            Mvx.IoCProvider.RegisterType<IPenetrationAttributeService, PenetrationAttributeService>();
            Mvx.IoCProvider.RegisterType<IMarkerService, MarkerService>();
            // LazyConstructAndRegisterSingleton defers construction to the first resolve and then
            // returns that same instance; the settings service registered next is where the
            // tutorial page stores its completion flag.
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IProjectsService, ProjectsService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<ISettingsStorageService, SettingsStorageService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IDownloadImageService, DownloadImageService>();
            // The factory hands the container the existing UserDialogs.Instance, so consumers
            // share the library's own static instance rather than one the container constructs.
            Mvx.IoCProvider.RegisterSingleton(() => UserDialogs.Instance);
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<INotificationQueue, NotificationQueue>();
            Mvx.IoCProvider.RegisterType<IApplyChangesValidator, ApplyChangesValidator>();
            Mvx.IoCProvider.RegisterType<IQrCodeService, QrCodeService>();
            Mvx.IoCProvider.RegisterType<IDevicePhotoService,DevicePhotoService>();
            Mvx.IoCProvider.RegisterType<IBrowser, Browser>();
            Mvx.IoCProvider.RegisterType<IZipper, Zipper>();
            Mvx.IoCProvider.RegisterType<IProductsService, ProductsService>();
            Mvx.IoCProvider.RegisterType<IBackupDataService, BackupDataService>();
            Mvx.IoCProvider.RegisterType<IAuditService, AuditService>();
            Mvx.IoCProvider.RegisterType<IFloorPlanService, FloorPlanService>();
            Mvx.IoCProvider.RegisterType<IDmcCodeService, DmcCodeService>();
            // Transient: each view model that takes the aggregator in its constructor, such as the
            // tutorial page, receives its own instance.
            Mvx.IoCProvider.RegisterType<ICommonServiceAgregator, CommonServiceAgregator>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IUserMessages, UserMessages>();
            Mvx.IoCProvider.RegisterType<IEmailService, EmailService>();
            // The type argument names the aliased Plugin.Messaging interface, and the factory
            // returns CrossMessaging.Current, the plugin's current instance.
            Mvx.IoCProvider.RegisterSingleton<IMessaging>(() => CrossMessaging.Current);
            Mvx.IoCProvider.RegisterType<IAppUpdateService, AppUpdateService>();

            Mvx.IoCProvider.RegisterType<ILocalizationHelper, LocalizationHelper>();
            // Each sort comparer is registered under its own interface alongside IComparerFactory,
            // so consumers can take one comparer directly or go through the factory.
            Mvx.IoCProvider.RegisterType<IItemViewModelComparerByTitle, ItemViewModelComparerByTitle>();
            Mvx.IoCProvider.RegisterType<IItemViewModelComparerByDate, ItemViewModelComparerByDate>();
            Mvx.IoCProvider.RegisterType<IItemViewModelComparerByInstaller, ItemViewModelComparerByInstaller>();
            Mvx.IoCProvider.RegisterType<IItemViewModelComparerByProduct, ItemViewModelComparerByProduct>();
            Mvx.IoCProvider.RegisterType<IComparerFactory, ComparerFactory>();

            // RegisterType leaves constructor arguments to the container, which fills each
            // parameter from its registrations at resolve time.
            Mvx.IoCProvider.RegisterType<ILicensesService, LicensesService>();
            Mvx.IoCProvider.RegisterType<IPenetrationLabelGenerator, PenetrationLabelGenerator>();
            Mvx.IoCProvider.RegisterType<ISurveyService, SurveyService>();

            // Call BL initialiser
            BLInitializer.Init();
        }

        /// <summary>
        /// Registers only sub view models for item details, sections and tables, all transient, so
        /// every parent resolving one gets its own instance.
        /// </summary>
        private static void InitSubViewModels()
        {
            Mvx.IoCProvider.RegisterType<IItemDetailsInfoViewModel, ItemDetailsInfoViewModel>();
            Mvx.IoCProvider.RegisterType<IItemDetailsQrCodeViewModel, ItemDetailsQrCodeViewModel>();
            Mvx.IoCProvider.RegisterType<IItemDetailsPhotoViewModel, ItemDetailsPhotoViewModel>();
            Mvx.IoCProvider.RegisterType<IItemDetailsMarkerViewModel, ItemDetailsMarkerViewModel>();
            Mvx.IoCProvider.RegisterType<IItemsListSectionViewModel, ItemsListSectionViewModel>();
            Mvx.IoCProvider.RegisterType<IFloorPlanViewModel, FloorPlanViewModel>();
            Mvx.IoCProvider.RegisterType<IChooseFloorPlanSectionViewModel, ChooseFloorPlanSectionViewModel>();
            Mvx.IoCProvider.RegisterType<IMarkersSectionViewModel, MarkersSectionViewModel>();
            Mvx.IoCProvider.RegisterType<ITableViewModel, TableViewModel>();
            Mvx.IoCProvider.RegisterType<IDmcCodeSectionViewModel, DmcCodeSectionViewModel>();
            Mvx.IoCProvider.RegisterType<IAttributesSectionViewModel, AttributesSectionViewModel>();
            Mvx.IoCProvider.RegisterType<IGeneralSectionViewModel, GeneralSectionViewModel>();
            Mvx.IoCProvider.RegisterType<ICategorySectionViewModel, CategorySectionViewModel>();
            Mvx.IoCProvider.RegisterType<IProductsSectionViewModel, ProductsSectionViewModel>();
            Mvx.IoCProvider.RegisterType<IMainProductSectionViewModel, MainProductSectionViewModel>();
            Mvx.IoCProvider.RegisterType<IApprovalSectionViewModel, ApprovalSectionViewModel>();
            Mvx.IoCProvider.RegisterType<IAnchorProductAttributesSectionViewModel, AnchorProductAttributesSectionViewModel>();
        }
    }
}
