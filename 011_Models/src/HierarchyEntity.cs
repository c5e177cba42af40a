/*
 * Defines one level of a project hierarchy by number and name. It owns the HierarchyValueEntity
 * rows whose HierarchyId foreign key points to this table.
 */
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;
using System.Collections.Generic;

namespace Models
{
    public class HierarchyEntity : ProjectReferencedBeanEntity
    {
        public HierarchyEntity()
        {
            // Starts as an empty list so values can be added without a null check.
            this.HierarchyValueEntities = new List<HierarchyValueEntity>();
        }

        /// <summary>
        /// This is separate from the inherited primary key Id, which is the key that relationship
        /// loading matches foreign keys against.
        /// </summary>
        [JsonProperty("HierarchyId")]
        public long HierarchyId { get; set; }

        [JsonProperty("Level")]
        public int Level { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("UserId")]
        public long UserId { get; set; }

        [JsonProperty("Deleted")]
        public bool IsDeleted { get; set; }

        [JsonIgnore]
        [OneToMany]
        public List<HierarchyValueEntity> HierarchyValueEntities { get; set; }
    }
}
