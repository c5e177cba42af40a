/*
 * Holds one value entry of a conditional attribute. Its ConditionalAttributeId foreign key fills
 * both the ManyToOne back-reference and the owner's OneToMany list, while ValueId is stored as a
 * plain id.
 */
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace Models
{
    public class ConditionalAttributeValueEntity : BaseConditionaAttributeEntity
    {
        [JsonProperty("ConditionalAttributeId")]
        [ForeignKey(typeof(ConditionalAttributeEntity))]
        public long ConditionalAttributeId { get; set; }        

        [JsonProperty("ValueId")]
        public long ValueId { get; set; }

        [JsonIgnore]
        [ManyToOne]
        public ConditionalAttributeEntity ConditionalAttribute { get; set; }
    }
}
