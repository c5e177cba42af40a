/*
 * Records one image of a penetration, linked by the PenetrationId foreign key and by the
 * penetration's local unique id. The image category, location and uploader are serialized, while
 * Path is stored in SQLite only.
 */
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace Models
{
    public class PenetrationImageEntity : SynchronizationProjectReferencedEntity
    {
        [JsonProperty("UserId")]
        public long UserId { get; set; }

        [JsonProperty("UserName")]
        public string UserName { get; set; }

        /// <summary>
        /// Unlike the attribute and product children, this key is a plain long, so an unset value
        /// is 0 rather than null.
        /// </summary>
        [JsonProperty("PenetrationId")]
        [ForeignKey(typeof(PenetrationEntity))]
        public long PenetrationId { get; set; }

        [JsonIgnore]
        [ManyToOne]
        public virtual PenetrationEntity Penetration { get; set; }

        [JsonProperty("PenetrationLocalUniqueId")]
        public string PenetrationLocalUniqueId { get; set; }

        [JsonProperty("ImageCategory")]
        public string ImageCategory { get; set; }

        [JsonProperty("LocalUniqueId")]
        public string LocalUniqueId { get; set; }

        [JsonProperty("Location")]
        public string Location { get; set; }

        [JsonIgnore]
        public string Path { get; set; }
    }
}
