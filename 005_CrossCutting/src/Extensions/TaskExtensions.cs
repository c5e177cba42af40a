/*
 * Lets a caller stop waiting for a task when a CancellationToken fires. The task is raced against
 * a TaskCompletionSource that the token completes, and if the token wins the caller gets a
 * TaskCanceledException while the task itself keeps running.
 */
using System.Threading;
using System.Threading.Tasks;

namespace CrossCutting.Extensions
{
    public static class TaskExtensions
    {
        public static async Task<T> WithCancellation<T>(this Task<T> task, CancellationToken cancellationToken)
        {
           // tcs is completed by the token callback; TrySetResult means a second signal is
           // ignored.
           var tcs = new TaskCompletionSource<bool>();
           using (cancellationToken.Register(
               s => ((TaskCompletionSource<bool>)s).TrySetResult(true), tcs))
           {
              // The using block removes the token registration once the race is decided, whichever
              // side won.
              if (task != await Task.WhenAny(task, tcs.Task))
                 throw new TaskCanceledException("Task Canceled By Token");
           }
           // Awaiting the task again returns its result, or rethrows its own exception or
           // cancellation.
           return await task;
        }

        public static async Task WithCancellation(this Task task, CancellationToken cancellationToken)
        {
            var tcs = new TaskCompletionSource<bool>();
            using (cancellationToken.Register(
                s => ((TaskCompletionSource<bool>)s).TrySetResult(true), tcs))
            {
                if (task != await Task.WhenAny(task, tcs.Task))
                    throw new TaskCanceledException("Task Canceled By Token");
            }
            await task;
        }
    }
}
