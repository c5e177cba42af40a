/*
 * Registers SyncMachine's sync provider and service, upload providers, delta service, file service
 * and command handlers with the MvvmCross IoC container. Init has to run before any of these
 * interfaces is resolved. Lazy singleton registrations create one shared instance on first
 * resolve, while RegisterType builds a new instance on every resolve.
 */
using DataAccess.Database;
using DataAccess.Database.Repositories;
using MvvmCross;
using MvvmCross.IoC;
using Networking;
using Networking.Interfaces;
using Networking.Interfaces.UploadEntitiesProviders;
using Networking.Providers;
using Networking.Providers.UploadEntitiesProviders;
using SyncMachine.CommandHandlers;
using SyncMachine.Helpers;
using SyncMachine.Interfaces;
using SyncMachine.Services;

namespace SyncMachine
{
    public class SyncMachnieInitializer
    {

        public static void Init()
        {
            // Every consumer of the sync provider or sync service gets the same instance, created
            // the first time either is resolved.
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<ISyncMachineProvider, SyncMachineProvider>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<ISyncMachineService, SyncMachineService>();

            #region Penetrations Wizards

            // The version helper is per-resolve, so each consumer holds its own instance, unlike
            // the upload providers registered next.
            Mvx.IoCProvider.RegisterType<IMaxVersionHelper, MaxVersionHelper>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IUploadHierarchyValueProvider, UploadHierarchyValueProvider>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IUploadPenetrationProvider, UploadPenetrationProvider>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IUploadPenetrationAttributeProvider, UploadPenetrationAttributeProvider>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IUploadPenetrationProductProvider, UploadPenetrationProductProvider>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IUploadPenetrationImageProvider, UploadPenetrationImageProvider>();

            #endregion

            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IUploadAuditProvider, UploadAuditProvider>();


            // Command handlers, and the file service below, are per-resolve: each resolution gets
            // a fresh object.
            Mvx.IoCProvider.RegisterType<IDownloadZeroDeltaCommandHandler, DownloadZeroDeltaCommandHandler>();
            Mvx.IoCProvider.RegisterType<ISynchronizeCommandHandler, SynchronizeCommandHandler>();
           
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IDeltaService,DeltaService>();

            #region Upload Services

            Mvx.IoCProvider.RegisterType<IFileService, FileService>();

            Mvx.IoCProvider.RegisterType<IDeleteCommandHandler, DeleteCommandHandler>();

            Mvx.IoCProvider.RegisterType<ISubProjectService, SubProjectService>();
            #endregion
        }
    }
}
