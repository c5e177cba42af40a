/*
 * Sync state of an item: Synced, Updated or Sent.
 */
namespace Models
{
    public enum SyncStatus
    {
        Synced,

        Updated,

        Sent,
    }
}
