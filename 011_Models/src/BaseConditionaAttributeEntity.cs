/*
 * Shared base for conditional attribute rows that adds an apply order and a deleted flag.
 */
using Newtonsoft.Json;

namespace Models
{
    public class BaseConditionaAttributeEntity : VersionedEntity
    {        
        [JsonProperty("ApplyOrder")]
        public long ApplyOrder { get; set; }

        [JsonProperty("IsDeleted")]
        public bool IsDeleted { get; set; }
    }
}
