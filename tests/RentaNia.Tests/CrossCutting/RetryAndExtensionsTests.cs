/*
 * Tests RetryService and string and task extensions. Each retry method reruns the call for its own
 * exception type and lets other exceptions through on the first try. WithCancellation ends the
 * wait when the token fires and otherwise passes the task's result or exception through.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using CrossCutting.Exceptions;
using CrossCutting.Extensions;
using CrossCutting.Services;
using Xunit;

namespace RentaNia.Tests.CrossCutting
{
    public class RetryAndExtensionsTests
    {
        [Fact]
        public async Task RequestFailuresAreRetriedUntilTheCallSucceeds()
        {
            var calls = 0;
            // The delegate throws RequestException on calls 1 and 2 and returns on call 3, so the
            // result comes from the third attempt.
            var result = await RetryService.RetryRequestException(() =>
                ++calls < 3 ? throw new RequestException(new Exception("busy"), HttpStatusCode.ServiceUnavailable) : Task.FromResult("done"));

            Assert.Equal("done", result);
            Assert.Equal(3, calls);
        }

        [Fact]
        public async Task OtherFailuresSurfaceAtOnce()
        {
            var calls = 0;
            // ArgumentException is not the exception this method retries, so the delegate runs
            // once and the exception reaches the caller.
            await Assert.ThrowsAsync<ArgumentException>(() => RetryService.RetrySQLiteException<int>(() =>
            {
                calls++;
                throw new ArgumentException("bad");
            }));
            Assert.Equal(1, calls);
        }

        [Fact]
        public async Task InvalidOperationRetryResetsStateBeforeTheNextTry()
        {
            var resets = 0;
            // The second delegate runs between attempts: the first attempt throws while resets is
            // 0, the reset makes it 1, and the next attempt returns 1.
            var result = await RetryService.RetryInvalidOperationException(
                () => resets == 0 ? throw new InvalidOperationException() : Task.FromResult(resets),
                () => resets++);

            Assert.Equal(1, result);
        }

        [Fact]
        public async Task WithCancellationStopsWaitingButPassesResultsAndErrors()
        {
            using var cancellation = new CancellationTokenSource();
            var never = new TaskCompletionSource<int>().Task;
            cancellation.CancelAfter(50);
            // This task never completes, so only the token, cancelled after 50 ms, can end the
            // await, and it ends with TaskCanceledException.
            await Assert.ThrowsAsync<TaskCanceledException>(() => never.WithCancellation(cancellation.Token));

            Assert.Equal(5, await Task.FromResult(5).WithCancellation(CancellationToken.None));
            await Assert.ThrowsAsync<InvalidOperationException>(() => Task.FromException(new InvalidOperationException()).WithCancellation(CancellationToken.None));
        }

        [Fact]
        public void StringRules()
        {
            Assert.Equal("12", "a1b2".FilterText("[0-9]"));
            // As the expected string shows, %, _ and ! each get a leading ! while all other
            // characters stay as they are.
            Assert.Equal("50!% a!_b !!", "50% a_b !".EscapeSpecialCharacters());
            Assert.True("Fire Stop".CaseInsensitiveContains("stop"));
            Assert.False("Fire".IsMatching("^[0-9]+$"));
        }
    }
}
