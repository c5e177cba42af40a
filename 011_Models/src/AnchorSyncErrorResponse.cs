/*
 * Binds a JSON error response to a version string, the affected parameters as a DmcCodeModel, and
 * the project and category ids it concerns.
 */
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace Models
{
    public class AnchorSyncErrorResponse
    {
        [JsonProperty("version")]
        public string Version { get; set; }

        [JsonProperty("affectedParams")]
        public DmcCodeModel AffectedParams { get; set; }

        [JsonProperty("projectId")]
        public long ProjectId { get; set; }

        [JsonProperty("categoryId")]
        public long CategoryId { get; set; }
    }
}
