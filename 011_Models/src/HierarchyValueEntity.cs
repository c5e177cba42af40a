/*
 * Stores one node of a hierarchy tree: ParentId links it to another row of the same table, and
 * HierarchyId links it to the HierarchyEntity it belongs to. String local unique ids for the node
 * and its parent are serialized alongside the numeric ids.
 */
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace Models
{
    public class HierarchyValueEntity : SynchronizationProjectReferencedEntity
    {
        public HierarchyValueEntity() { }

        [JsonProperty("LocalUniqueId")]
        public string LocalUniqueId { get; set; }

        [JsonProperty("ParentLocalUniqueId")]
        public string ParentLocalUniqueId { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Nullable; a null ParentId marks a node that has no parent.
        /// </summary>
        [JsonProperty("ParentId")]
        [ForeignKey(typeof(HierarchyValueEntity))]
        public long? ParentId { get; set; }

        /// <summary>
        /// A self-reference declared OneToOne and keyed by ParentId, so loading fills a single
        /// parent object, not a list of children.
        /// </summary>
        [JsonIgnore]
        [OneToOne]
        public virtual HierarchyValueEntity Parent { get; set; }

        [JsonProperty("Level")]
        public int Level { get; set; }    

        [JsonProperty("HierarchyId")]
        [ForeignKey(typeof(HierarchyEntity))]
        public long HierarchyId { get; set; }

        [JsonIgnore]
        [ManyToOne]
        public virtual HierarchyEntity Hierarchy { get; set; }

        [JsonProperty("UserId")]
        public int UserId { get; set; }       
    }
}
