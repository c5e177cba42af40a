/*
 * Holds three DMC code fields whose JSON keys contain spaces, which only the attributes can map.
 */
using Newtonsoft.Json;

namespace Models
{
    public class DmcCodeModel
    {
        [JsonProperty("Article Number")]
        public string ArticleNumber { get; set; }

        [JsonProperty("Batch Number")]
        public string BatchNumber { get; set; }

        [JsonProperty("Serial Number")]
        public string SerialNumber { get; set; }
    }
}
