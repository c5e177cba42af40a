/*
 * Kinds of sync run: zero-delta download, synchronize, delete, or unassigned sub-project removal.
 */
namespace Models.Synchronization.Commands
{
    public enum SyncType
    {
        DownLoadZeroDelta,

        Synchronize,

        Delete,

        DeleteUnassignedSubProject,
    }
}
