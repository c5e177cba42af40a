/*
 * Adds a ProjectId foreign key and its Project navigation, which is excluded from JSON, to
 * timestamped versioned entities.
 */
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace Models
{
    public class ProjectReferencedBeanEntity : BaseBeanEntity
    {
        [JsonProperty("ProjectId")]
        [ForeignKey(typeof(ProjectEntity))]
        public long ProjectId { get; set; }

        [JsonIgnore]
        [ManyToOne]
        public virtual ProjectEntity Project { get; set; }
    }
}
