/*
 * Maps a JSON object with an "action" string and an optional "data" string.
 */
using Newtonsoft.Json;

namespace RentaNia.Extensions.WebView.Models
{
    [JsonObject]
    public class ActionEvent
    {
        /// <summary>
        /// With Required.Always, Json.NET fails deserialization if "action" is missing or null.
        /// </summary>
        [JsonProperty("action", Required = Required.Always)]
        public string Action { get; set; }
        [JsonProperty("data")]
        public string Data { get; set; }
    }
}
