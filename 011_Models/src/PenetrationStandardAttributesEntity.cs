/*
 * Defines one attribute available on penetrations of a category in a project: its name, type,
 * editing flags and priority. It owns the AttributeValueEntity rows and the per-penetration
 * PenetrationAttributeEntity rows through their foreign keys, plus an optional
 * ConditionalAttributeEntity.
 */
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;
using System.Collections.Generic;

namespace Models
{
    public class PenetrationStandardAttributesEntity : ProjectReferencedBeanEntity
    {
        public PenetrationStandardAttributesEntity()
        {
            // Both child lists start empty, so new instances can be filled before saving.
            this.AttributeValues = new List<AttributeValueEntity>();
            this.PenetrationAttributeEntities = new List<PenetrationAttributeEntity>();
        }

        [JsonProperty("Type")]
        public string Type { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("UserId")]
        public long UserId { get; set; }

        [JsonProperty("IsEditable")]
        public bool IsEditable { get; set; }

        [JsonProperty("IsCustomizable")]
        public bool IsCustomizable { get; set; }

        /// <summary>
        /// Serialized under the JSON key EditableRv.
        /// </summary>
        [JsonProperty("EditableRv")]
        public bool IsEditableRv { get; set; }

        [JsonProperty("BackOfficeOnly")]
        public bool IsBackOfficeOnly { get; set; }

        [JsonProperty("CategoryId")]
        public int CategoryId { get; set; }

        [JsonProperty("Priority")]
        public int Priority { get; set; }

        [JsonIgnore]
        [OneToMany]
        public List<AttributeValueEntity> AttributeValues { get; set; }

        [JsonIgnore]
        [OneToMany]
        public List<PenetrationAttributeEntity> PenetrationAttributeEntities { get; set; }

        /// <summary>
        /// OneToOne with no foreign key on this side; the link is resolved through
        /// ConditionalAttributeEntity.PenetrationStandardAttributeId.
        /// </summary>
        [JsonIgnore]
        [OneToOne]
        public ConditionalAttributeEntity ConditionalAttribute { get; set; }
    }
}
