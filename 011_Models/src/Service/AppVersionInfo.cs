/*
 * Holds the minimal supported version string read from the same-named JSON property.
 */
using Newtonsoft.Json;

namespace Models.Service
{
    public class AppVersionInfo
    {
        [JsonProperty("MinimalSupportedVersion")]
        public string MinimalSupportedVersion { get; set; }
    }
}
