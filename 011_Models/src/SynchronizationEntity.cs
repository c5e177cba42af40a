/*
 * Adds an apply order, a deleted flag and a local SyncStatus that is excluded from JSON to
 * timestamped entities.
 */
using Newtonsoft.Json;

namespace Models
{
    public class SynchronizationEntity : BaseBeanEntity
    {
        [JsonProperty("ApplyOrder")]
        public long ApplyOrder { get; set; }

        [JsonProperty("Deleted")]
        public bool IsDeleted { get; set; }

        [JsonIgnore]
        public SyncStatus SyncStatus { get; set; }
    }
}
