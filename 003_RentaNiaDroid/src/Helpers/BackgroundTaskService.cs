/*
 * Runs an async action on a thread-pool thread while holding a partial wake lock, so the CPU can
 * stay awake until the action finishes, even if the screen turns off.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using CrossCutting.Interfaces;

namespace RentaNia.Droid.Helpers
{
    public class BackgroundTaskService : IBackgroundTaskService
    {
        public async Task RunInBackgroundAsync(Func<Task> action)
        {
            var powerManager = (PowerManager)Application.Context.GetSystemService(Context.PowerService);
            var wakeLock = powerManager.NewWakeLock(WakeLockFlags.Partial, new Guid().ToString());
            wakeLock.Acquire();

            await Task.Run(async () =>
            {
                try
                {
                    await action.Invoke();
                }
                finally
                {
                    // Releasing in finally frees the lock even when the action throws; the
                    // exception still reaches the awaiting caller.
                    wakeLock.Release();
                }
            });
        }
    }
}
