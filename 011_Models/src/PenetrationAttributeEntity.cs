/*
 * Records the value chosen for one standard attribute on one penetration. Two foreign keys,
 * PenetrationId and the standard attribute id, let SQLite-Net Extensions fill the Penetration and
 * PenetrationStandardAttributesEntity navigations. Each row also carries a name, type,
 * editability, back-office flag and priority. PenetrationLocalUniqueId identifies the parent
 * penetration by its string id as well.
 */
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace Models
{
    public class PenetrationAttributeEntity : SynchronizationProjectReferencedEntity
    {
        [JsonProperty("PenetrationNumber")]
        public long PenetrationNumber { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Type")]
        public string Type { get; set; }

        /// <summary>
        /// Nullable in C# but marked NotNull, so SQLite rejects the insert of a row whose
        /// PenetrationId is null.
        /// </summary>
        [JsonProperty("PenetrationId")]
        [NotNull]
        [ForeignKey(typeof(PenetrationEntity))]
        public long? PenetrationId { get; set; }

        [JsonIgnore]
        [ManyToOne]
        public virtual PenetrationEntity Penetration { get; set; }

        [JsonProperty("IsEditable")]
        public bool IsEditable { get; set; }

        /// <summary>
        /// The chosen value is kept as a string, whatever the attribute Type is.
        /// </summary>
        [JsonProperty("SelectedValue")]
        public string SelectedValue { get; set; }

        [JsonProperty("CategoryId")]
        public long CategoryId { get; set; }

        /// <summary>
        /// The JSON key StdAttributeId maps to this differently named foreign key.
        /// </summary>
        [JsonProperty("StdAttributeId")]
        [ForeignKey(typeof(PenetrationStandardAttributesEntity))]
        public long PenetrationStandardAttributesEntityId { get; set; }

        [JsonIgnore]
        [ManyToOne]
        public virtual PenetrationStandardAttributesEntity PenetrationStandardAttributesEntity { get; set; }

        [JsonProperty("BackOfficeOnly")]
        public bool IsBackOfficeOnly { get; set; }

        [JsonProperty("LocalUniqueId")]
        public string LocalUniqueId { get; set; }

        [JsonProperty("PenetrationLocalUniqueId")]
        public string PenetrationLocalUniqueId { get; set; }

        [JsonProperty("UserId")]
        public int UserId { get; set; }

        [JsonProperty("Priority")]
        public int Priority { get; set; }
    }
}
