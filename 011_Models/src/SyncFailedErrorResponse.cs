/*
 * Describes a failed sync: entity type, operation, the error code from "extraErrorCode", and the
 * offending item kept as a raw JObject of any shape.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Models
{
    public class SyncFailedErrorResponse
    {
        [JsonProperty("entityType")]
        public string EntityType { get; set; }

        [JsonProperty("extraErrorCode")]
        public int ErrorCode { get; set; }

        [JsonProperty("operation")]
        public string Operation { get; set; }

        [JsonProperty("culprit")]
        public JObject ErrorItemBody { get; set; }
    }
}
