using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace Models
{
    /// <summary>
    /// Read model of a hierarchy value plus a count of items, with no storage or JSON mapping
    /// attributes.
    /// </summary>
    public class HierarchyValueInfo
    {
        /// <summary>
        /// The ID of the item
        /// </summary>
        public virtual long? Id { get; set; }

        /// <summary>
        /// Unique Category Id / Project Id of the HierarchyInstance(Items)
        /// </summary>
        public virtual long ProjectId { get; set; }

        public string LocalUniqueId { get; set; }

        public string ParentLocalUniqueId { get; set; }

        public string Name { get; set; }        

        public long? ParentId { get; set; }

        public int Level { get; set; }

        public long HierarchyId { get; set; }        

        public int UserId { get; set; }

        /// <summary>
        /// Computed when the record is built, not taken from the entity.
        /// </summary>
        public int ItemsCount { get; set; }
    }
}
