/*
 * Groups one entity type's sync changes into created, updated and deleted lists, serialized under
 * the short keys C, U and D.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Models
{
    public class Bean<T> where T : class
    {
        [JsonProperty("C")]
        public List<T> Created { get; set; }

        [JsonProperty("U")]
        public List<T> Updated { get; set; }

        [JsonProperty("D")]
        public List<T> Deleted { get; set; }

    }
}
