/*
 * Join row that places a hierarchy value on a floor plan; the sync order, the deleted flag and the
 * project are inherited.
 */
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace Models
{
    public class FloorPlanAssignmentEntity : SynchronizationProjectReferencedEntity
    {
        [JsonProperty("HierarchyValueId")]
        [ForeignKey(typeof(HierarchyValueEntity))]
        public long HierarchyValueId { get; set; }

        [JsonProperty("AttachmentId")]
        [ForeignKey(typeof(FloorPlanEntity))]
        public long FloorPlanId { get; set; }
    }
}
