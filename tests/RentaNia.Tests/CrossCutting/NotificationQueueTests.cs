/*
 * Checks that error and info notices raised with no handler attached are held and replayed by
 * ShowMessageIfExists, errors before infos. It also checks that a notice raised while a handler is
 * attached reaches it at once, as typed event args.
 */
using System.Collections.Generic;
using CrossCutting.Enums;
using CrossCutting.Events;
using CrossCutting.Services;
using Xunit;

namespace RentaNia.Tests.CrossCutting
{
    public class NotificationQueueTests
    {
        [Fact]
        public void NoticesWaitForAHandlerAndArriveInOrderErrorsFirst()
        {
            var queue = new NotificationQueue();
            queue.SetInfo(InfoState.SyncFinished);
            queue.SetError(ErrorState.BadConnections);
            queue.SetError(ErrorState.SyncFailed, 7, "Tower");

            var seen = new List<string>();
            // A SyncFailed error set with a number and a project name arrives as
            // ProjectsErrorEventArgs, so this handler records it as SyncFailed:Tower.
            queue.ErrorOccurredEvent += (s, e) => seen.Add(e is ProjectsErrorEventArgs p ? $"{e.Error}:{p.ProjectName}" : e.Error.ToString());
            queue.InfoOccurredEvent += (s, e) => seen.Add(e.Info.ToString());
            Assert.Empty(seen);

            // Attaching the handlers delivered nothing; this call flushes the stored notices, both
            // errors first, although the info was set before them.
            queue.ShowMessageIfExists();

            Assert.Equal(new[] { "BadConnections", "SyncFailed:Tower", "SyncFinished" }, seen);
        }

        [Fact]
        public void WithAHandlerANoticeIsDeliveredAtOnce()
        {
            var queue = new NotificationQueue();
            SyncFailedErrorEventArgs received = null;
            queue.ErrorOccurredEvent += (s, e) => received = e as SyncFailedErrorEventArgs;

            // A SyncFailedErrorState is raised as the SyncFailed error, with the detailed state
            // carried in SyncFailedErrorEventArgs.
            queue.SetError(SyncFailedErrorState.ProjectDeleted);

            Assert.Equal(ErrorState.SyncFailed, received.Error);
            Assert.Equal(SyncFailedErrorState.ProjectDeleted, received.SyncFailedError);
        }
    }
}
