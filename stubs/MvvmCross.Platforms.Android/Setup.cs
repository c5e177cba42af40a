// Stands in for MvvmCross.Platforms.Android.Core's MvxAndroidSetup and its singleton: one setup per process, initialized once, as
// MvvmCross does it: IoC and log first, then the app's first-chance registrations, the MvxApplication and its Initialize, the view
// presenter, the last chance.
using System;
using Android.Content;
using MvvmCross.IoC;
using MvvmCross.Logging;
using MvvmCross.ViewModels;

namespace MvvmCross.Logging
{
    // MvvmCross's choice of log provider (MvvmCross.Logging in MvvmCross itself).
    public enum MvxLogProviderType
    {
        Console,
        Debug,
        EntLib,
        Log4Net,
        Loupe,
        NLog,
        Serilog,
        None
    }
}

namespace MvvmCross.Platforms.Android
{
    public interface IMvxAndroidGlobals
    {
        Context ApplicationContext { get; }
    }
}

namespace MvvmCross.Platforms.Android.LogProviders
{
    // What MvxLogProviderType.None gives: logs that write nothing.
    public sealed class MvxNullLogProvider : IMvxLogProvider, IMvxLog
    {
        public IMvxLog GetLogFor(Type type) => this;

        public IMvxLog GetLogFor(string name) => this;

        public bool Log(MvxLogLevel logLevel, Func<string> messageFunc, Exception exception = null, params object[] formatParameters) => true;
    }
}

namespace MvvmCross.Platforms.Android.Core
{
    public abstract class MvxAndroidSetup : MvvmCross.Platforms.Android.IMvxAndroidGlobals
    {
        private readonly object gate = new object();

        public Context ApplicationContext { get; private set; }

        public bool IsInitialized { get; private set; }

        public MvxApplication App { get; private set; }

        public virtual MvxLogProviderType GetDefaultLogProviderType() => MvxLogProviderType.Console;

        internal void PlatformInitialize(Context applicationContext) => ApplicationContext ??= applicationContext;

        public void EnsureInitialized()
        {
            lock (gate)
            {
                if (IsInitialized)
                    return;
                InitializePrimary();
                InitializeSecondary();
                IsInitialized = true;
            }
        }

        protected virtual void InitializePrimary()
        {
            var ioc = MvxIoCProvider.Initialize();
            ioc.RegisterSingleton<MvvmCross.Platforms.Android.IMvxAndroidGlobals>(this);
            if (GetDefaultLogProviderType() == MvxLogProviderType.None)
            {
                var silent = new MvvmCross.Platforms.Android.LogProviders.MvxNullLogProvider();
                ioc.RegisterSingleton<IMvxLogProvider>(silent);
                ioc.RegisterSingleton<IMvxLog>(silent);
            }
        }

        protected virtual void InitializeSecondary()
        {
            InitializeFirstChance();
            App = CreateApp();
            App.Initialize();
            InitializeViewPresenter();
            InitializeLastChance();
        }

        protected virtual void InitializeFirstChance()
        {
        }

        protected virtual void InitializeLastChance()
        {
        }

        protected abstract MvxApplication CreateApp();

        /// <summary>
        /// Empty in this stub, so no view presenter is created or registered. MvvmCross's Android
        /// setup creates its presenter here and registers it in the IoC.
        /// </summary>
        protected virtual void InitializeViewPresenter()
        {
        }
    }

    // The process's one setup. ClearSingleton forgets it, as a new process would (for a test that starts the app again).
    public static class MvxAndroidSetupSingleton
    {
        private static readonly object gate = new object();
        private static Type setupType;
        private static MvxAndroidSetup instance;

        public static MvxAndroidSetup Instance => instance;

        public static void RegisterSetupType<TSetup>() where TSetup : MvxAndroidSetup, new()
        {
            lock (gate)
                setupType ??= typeof(TSetup);
        }

        public static MvxAndroidSetup EnsureSingletonAvailable(Context applicationContext)
        {
            lock (gate)
            {
                if (instance == null)
                {
                    instance = (MvxAndroidSetup)Activator.CreateInstance(setupType ?? throw new InvalidOperationException("No setup type registered"));
                    instance.PlatformInitialize(applicationContext);
                }
                return instance;
            }
        }

        public static void ClearSingleton()
        {
            lock (gate)
                instance = null;
        }
    }
}
