/*
 * Error payload for a sync failure tied to one project, carrying the project id and name from its
 * base type plus a read-only SyncFailedErrorState detail.
 */
using CrossCutting.Enums;

namespace CrossCutting.Events
{
    public class ProjectSyncFailedErrorEventArgs : ProjectsErrorEventArgs
    {
        public ProjectSyncFailedErrorEventArgs(long projectId, string projectName, ErrorState error, SyncFailedErrorState syncFailedError)
            : base(projectId, projectName, error)
        {
            // Note that the constructor takes projectId before error, while the base passes them
            // on in the same order.
            SyncFailedError = syncFailedError;
        }

        public SyncFailedErrorState SyncFailedError { get; }
    }
}
