/*
 * Contract that takes an asynchronous delegate to run in the background and returns a Task the
 * caller can await.
 */
using System;
using System.Threading.Tasks;

namespace CrossCutting.Interfaces
{
    public interface IBackgroundTaskService
    {
        Task RunInBackgroundAsync(Func<Task> action);
    }
}
