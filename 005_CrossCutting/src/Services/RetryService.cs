/*
 * Static Polly wrappers that rerun an action when a given exception type is thrown. SQLite
 * failures back off exponentially in seconds, and request and invalid-operation failures back off
 * linearly in milliseconds. Any other exception propagates at once, and the handled exception is
 * rethrown after the last retry.
 */
using System;
using System.Threading.Tasks;
using CrossCutting.Exceptions;
using Polly;
using SQLite;

namespace CrossCutting.Services
{
    public class RetryService
    {
        /// <summary>
        /// This is the number of retries after the first try, so an action runs at most 8 times.
        /// </summary>
        private const int AttemptsCount = 7;

        public static Task<T> RetrySQLiteException<T>(Func<Task<T>> action)
        {
            // Waits of 2, 4, 8 ... 128 s between tries add up to 254 s before the final failure.
            return Policy.Handle<SQLiteException>().WaitAndRetryAsync(AttemptsCount, RetryAttemptInSeconds).ExecuteAsync(
                async () => await action.Invoke());
        }

        public static Task RetrySQLiteException(Func<Task> action)
        {
            return Policy.Handle<SQLiteException>().WaitAndRetryAsync(AttemptsCount, RetryAttemptInSeconds).ExecuteAsync(
                async () => await action.Invoke());
        }

        public static void RetrySQLiteException(Action action)
        {
            // This synchronous form blocks the calling thread through the same waits.
            Policy.Handle<SQLiteException>().WaitAndRetry(AttemptsCount, RetryAttemptInSeconds).Execute(() => action.Invoke());
        }

        public static Task<T> RetryRequestException<T>(Func<Task<T>> action)
        {
            // Only RequestException is retried; its waits are 250, 500 ... 1750 ms, 7 s in total.
            return Policy.Handle<RequestException>().WaitAndRetryAsync(AttemptsCount, RetryAttemptInMilliseconds).ExecuteAsync(
                async () => await action.Invoke());
        }

        public static Task<T> RetryInvalidOperationException<T>(Func<Task<T>> action, Action onRetry)
        {
            // onRetry runs once per retry, for example to reset state before the next try; the
            // exception and delay it receives are ignored.
            return Policy.Handle<InvalidOperationException>().WaitAndRetryAsync(AttemptsCount, RetryAttemptInMilliseconds, (ex, ts) => onRetry.Invoke())
                .ExecuteAsync(async () => await action.Invoke());
        }

        protected static TimeSpan RetryAttemptInMilliseconds(int attemptNumber)
        {
            // attemptNumber starts at 1, so attempt 3 waits 750 ms.
            return TimeSpan.FromMilliseconds(attemptNumber * 250);
        }

        protected static TimeSpan RetryAttemptInSeconds(int attemptNumber)
        {
            // 2^attemptNumber seconds, so attempt 1 waits 2 s and attempt 7 waits 128 s.
            return TimeSpan.FromSeconds(Math.Pow(2, attemptNumber));
        }
    }
}
