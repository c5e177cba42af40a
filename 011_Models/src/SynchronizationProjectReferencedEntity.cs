/*
 * Adds a ProjectId foreign key and its Project navigation to the sync fields of
 * SynchronizationEntity.
 */
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace Models
{
    public class SynchronizationProjectReferencedEntity : SynchronizationEntity
    {
        [JsonProperty("ProjectId")]
        [ForeignKey(typeof(ProjectEntity))]
        public long ProjectId { get; set; }

        [JsonIgnore]
        [ManyToOne]
        public virtual ProjectEntity Project { get; set; }
    }
}
