// Stands in for MvvmCross.Base: the main-thread dispatcher and the base class that runs work through it.
using System;
using System.Threading.Tasks;
using MvvmCross.Logging;

namespace MvvmCross.Base
{
    public interface IMvxMainThreadAsyncDispatcher
    {
        Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true);
    }

    public abstract class MvxMainThreadDispatchingObject
    {
        protected void InvokeOnMainThread(Action action, bool maskExceptions = true)
            => MvxMainThread.Run(action, maskExceptions);

        protected Task InvokeOnMainThreadAsync(Action action, bool maskExceptions = true)
            => MvxMainThread.Run(action, maskExceptions);
    }

    // With a registered dispatcher the work goes to it; headless (none registered) it runs on the calling thread.
    internal static class MvxMainThread
    {
        public static Task Run(Action action, bool maskExceptions)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            if (Mvx.IoCProvider.TryResolve<IMvxMainThreadAsyncDispatcher>(out var dispatcher))
                return dispatcher.ExecuteOnMainThreadAsync(action, maskExceptions);
            try
            {
                action();
                return Task.CompletedTask;
            }
            catch (Exception e) when (maskExceptions)
            {
                MvxConsoleLog.Report("Exception masked on the main thread", e);
                return Task.CompletedTask;
            }
        }
    }
}
