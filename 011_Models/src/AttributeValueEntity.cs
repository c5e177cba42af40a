/*
 * Stores one value of a standard attribute within a project. A foreign key ties it to its
 * PenetrationStandardAttributesEntity, and SQLite-Net Extensions uses that key to fill the
 * ManyToOne navigation.
 */
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace Models
{
    public class AttributeValueEntity : ProjectReferencedBeanEntity
    {
        [JsonProperty("Value")]
        public string Value { get; set; }

        [JsonProperty("AttributeId")]
        public long AttributeId { get; set; }

        [JsonProperty("CategoryId")]
        public long CategoryId { get; set; }

        /// <summary>
        /// Read from the JSON key ProjectAttributeId, so renaming this property does not change the
        /// wire format.
        /// </summary>
        [JsonProperty("ProjectAttributeId")]
        [ForeignKey(typeof(PenetrationStandardAttributesEntity))]
        public long PenetrationStandardAttributesEntityId { get; set; }

        /// <summary>
        /// Excluded from JSON, so only the id travels; the object is filled by relationship
        /// loading.
        /// </summary>
        [JsonIgnore]
        [ManyToOne]
        public virtual PenetrationStandardAttributesEntity PenetrationStandardAttributesEntity { get; set; }

        [JsonProperty("IsDeleted")]
        public bool IsDeleted { get; set; }
    }
}
