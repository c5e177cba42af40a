/*
 * Describes a condition attached to a standard attribute and links it to a second attribute id. It
 * owns the ConditionalAttributeValueEntity rows, whose ConditionalAttributeId points back here.
 */
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;
using System.Collections.Generic;

namespace Models
{
    public class ConditionalAttributeEntity : BaseConditionaAttributeEntity
    {
        [JsonProperty("ProjectAttributeId")]
        [ForeignKey(typeof(PenetrationStandardAttributesEntity))]
        public long PenetrationStandardAttributeId { get; set; }      

        [JsonProperty("Type")]
        public string Type { get; set; }

        /// <summary>
        /// Has no ForeignKey attribute, so no navigation is built for this second attribute; only
        /// the raw id is stored.
        /// </summary>
        [JsonProperty("CondProjectAttributeId")]
        public long ConditionalStandardAttributeId { get; set; }    

        [JsonIgnore]
        [OneToOne]
        public PenetrationStandardAttributesEntity PenetrationStandardAttribute { get; set; }

        [JsonIgnore]
        [OneToMany]
        public List<ConditionalAttributeValueEntity> ConditionalAttributesValues { get; set; }
    }
}
