/*
 * Adds a long Version number, serialized as Version, to the base id.
 */
using Newtonsoft.Json;

namespace Models
{
    public class VersionedEntity : BaseEntity
    {
        [JsonProperty("Version")]
        public long Version { get; set; }
    }
}
