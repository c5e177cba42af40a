// Stands in for Dasync.Collections: runs an async action over a collection, at most
// maxDegreeOfParallelism at a time (0 means no limit); when items fail, it fails with a
// ParallelForEachException holding their exceptions.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Dasync.Collections
{
    public static class ParallelForEachExtensions
    {
        public static async Task ParallelForEachAsync<T>(this IEnumerable<T> collection, Func<T, Task> asyncItemAction, int maxDegreeOfParallelism = 0, CancellationToken cancellationToken = default)
        {
            var options = new ParallelOptions
            {
                MaxDegreeOfParallelism = maxDegreeOfParallelism > 0 ? maxDegreeOfParallelism : -1,
                CancellationToken = cancellationToken,
            };
            var loop = Parallel.ForEachAsync(collection, options, async (item, token) => await asyncItemAction(item).ConfigureAwait(false));
            try
            {
                await loop.ConfigureAwait(false);
            }
            catch (Exception) when (loop.IsFaulted)
            {
                throw new ParallelForEachException(loop.Exception.InnerExceptions);
            }
        }
    }
}
