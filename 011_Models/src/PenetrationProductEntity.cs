/*
 * Lists one additional product on a penetration, with a numeric quantity and with length, size,
 * material and article number as strings. It derives from SynchronizationEntity without a project
 * reference, so it is tied to a project only through its penetration.
 */
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace Models
{
    public class PenetrationProductEntity : SynchronizationEntity
    {
        [JsonProperty("Quantity")]
        public long Quantity { get; set; }

        /// <summary>
        /// The JSON key ProductName maps to Name.
        /// </summary>
        [JsonProperty("ProductName")]
        public string Name { get; set; }        

        /// <summary>
        /// The type is nullable but the column is NotNull, so SQLite rejects the insert when the id
        /// is null.
        /// </summary>
        [JsonProperty("PenetrationId")]
        [NotNull]
        [ForeignKey(typeof(PenetrationEntity))]
        public long? PenetrationId { get; set; }

        [JsonProperty("PenetrationLocalUniqueId")]
        public string PenetrationLocalUniqueId { get; set; }

        [JsonIgnore]
        [ManyToOne]
        public virtual PenetrationEntity Penetration { get; set; }

        [JsonProperty("Length")]
        public string Length { get; set; }

        [JsonProperty("Size")]
        public string Size { get; set; }

        [JsonProperty("Material")]
        public string Material { get; set; }

        [JsonProperty("ArticleNumber")]
        public string ArticleNumber { get; set; }
    }
}
