/*
 * Registers the data-access interfaces with the MvvmCross IoC container so that later resolves get
 * concrete repositories and providers. Init must run before any of them is resolved.
 */
using DataAccess.Database.Repositories;
using DataAccess.Interfaces;
using DataAccess.Providers;
using MvvmCross;
using MvvmCross.IoC;

namespace DataAccess.Database
{
    public class DatabaseInitializer
    {
        public static void Init()
        {
            /// <summary>
            /// Register Repositories
            /// <summary>
            Mvx.IoCProvider.RegisterType(typeof(IRepository<>), typeof(Repository<>));
            // The open generic mapping lets any IRepository<T> resolve to Repository<T>. These
            // specific interfaces get their own subclasses, which add extra queries.
            Mvx.IoCProvider.RegisterType<IConditionalAttributeRepository,ConditionalAttributeRepository>();
            Mvx.IoCProvider.RegisterType<IPenetrationRepository, PenetrationRepository>();

            ///<summary>
            /// Other services
            ///</summary>
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IContextProvider, ContextProvider>();
            // Lazy singletons are built on first resolve and then shared, so the database
            // connections and the search provider each exist once. The RegisterType entries below
            // create a fresh instance on every resolve.
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IDatabaseSearchProvider, DatabaseSearchProvider>();
            Mvx.IoCProvider.RegisterType<ILocalStorageProvider, LocalStorageProvider>();
            Mvx.IoCProvider.RegisterType<ISyncMachineRepository, SyncMachineRepository>();
            Mvx.IoCProvider.RegisterType<ISubProjectRepository, SubProjectRepository>();

            Mvx.IoCProvider.RegisterType<IPenetrationImageRepository, PenetrationImageRepository>();
            Mvx.IoCProvider.RegisterType<IPenetrationProductRepository, PenetrationProductRepository>();
            Mvx.IoCProvider.RegisterType<IPenetrationAttributeRepository, PenetrationAttributeRepository>();
            Mvx.IoCProvider.RegisterType<IProjectDetailsRepository, ProjectDetailsRepository>();
            Mvx.IoCProvider.RegisterType<IFloorPlanRepository, FloorPlanRepository>();
            Mvx.IoCProvider.RegisterType<IHierarchyValueRepository, HierarchyValueRepository>();
        }
    }
}
