/*
 * Registers the business-logic, storage, device, sync and upload services with the MvvmCross IoC
 * container, then runs the database and sync machine initializers. Lazy singleton registrations
 * give every resolver one shared instance, built on first resolve. Plain RegisterType entries
 * build a new instance on each resolve. The upload services are keyed by the closed generic
 * IUploadEntityService<T>, so resolving the interface for an entity type yields the uploader for
 * that type. Init has to run before anything resolves these interfaces from Mvx.IoCProvider.
 */
using BusinessLogic.Interfaces;
using CrossCutting.Interfaces;
using CrossCutting.Providers;
using CrossCutting.Services;
using DataAccess.Database;
using DataAccess.Database.Repositories;
using DataAccess.Interfaces;
using DataAccess.Providers;
using Models;
using MvvmCross;
using MvvmCross.IoC;
using Networking.Authenticators;
using Networking.Interfaces;
using Networking.Providers;

using SyncMachine;
using SyncMachine.Interfaces;
using SyncMachine.Services;
using SyncMachine.Services.UploadEntitiesServices;
using CommandEntity = Models.Synchronization.Commands.SyncCommandEntity;

namespace BusinessLogic
{
    public static class BLInitializer
    {
        public static void Init()
        {
            // Lazy singletons: nothing is constructed here, and the first resolve creates the one
            // instance that every later resolve gets back.
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<ILoginProvider, LoginProvider>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IUserDataProvider, UserDataProvider>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IProjectsProvider, ProjectsProvider>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<ISyncMachineProvider, SyncMachineProvider>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<ITransactionProvider, TransactionProvider>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IAppUpdateProvider, AppUpdateProvider>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<ISurveyProvider, SurveyProvider>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<ISurveyHelpersProvider, SurveyHelpersProvider>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<ISurveyAuthenticator, SurveyAuthenticator>();
            
            // RegisterType entries are built anew on each resolve, so these services keep no state
            // from one consumer to the next.
            Mvx.IoCProvider.RegisterType<ITransactionRepository, TransactionRepository>();
            Mvx.IoCProvider.RegisterType<ISecureStorageProvider, SecureStorageProvider>();
            Mvx.IoCProvider.RegisterType<IPreferencesStorageProvider, PreferencesStorageProvider>();
            Mvx.IoCProvider.RegisterType<IDeviceInfoService, DeviceInfoService>();
            Mvx.IoCProvider.RegisterType<IMimeTypeService, MimeTypeService>();

            Mvx.IoCProvider.RegisterType<ISyncProjectsService, SyncProjectsService>();
            Mvx.IoCProvider.RegisterType<ITransactionManagmentService, TransactionManagmentService>();

            // Each entity type gets its own uploader, chosen by the generic argument the consumer
            // asks for.
            Mvx.IoCProvider.RegisterType<IUploadEntityService<HierarchyValueEntity>, UploadHierarchyValueService>();
            Mvx.IoCProvider.RegisterType<IUploadEntityService<PenetrationEntity>, UploadPenetrationService>();
            Mvx.IoCProvider.RegisterType<IUploadEntityService<PenetrationAttributeEntity>, UploadPenetrationAttributeService>();
            Mvx.IoCProvider.RegisterType<IUploadEntityService<PenetrationProductEntity>, UploadPenetrationProductService>();
            Mvx.IoCProvider.RegisterType<IUploadEntityService<PenetrationImageEntity>, UploadPenetrationImageService>();
            Mvx.IoCProvider.RegisterType<IUploadEntityService<Models.Audit.AuditBaseEntity>, UploadAuditService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IIdProvider, IdProvider>();


            Mvx.IoCProvider.RegisterType<IDeleteService, DeleteService>();

            Mvx.IoCProvider.RegisterType<IConflictHandler, ConflictHandler>();

            Mvx.IoCProvider.RegisterType<IPenetrationStandartAttributeRepository, PenetrationStandartAttributeRepository>();
            Mvx.IoCProvider.RegisterType<IColorService, BusinessLogic.Services.ColorService>();

            // These two initializers run after every registration above, so anything they resolve
            // from the container is already registered.
            DatabaseInitializer.Init();
            SyncMachnieInitializer.Init();
        }
    }
}
