/*
 * Holds a category color read from the JSON property CategoryColor.
 */
using Newtonsoft.Json;

namespace Models.Service
{
    public class SubProjectCategoryInfo
    {
        [JsonProperty("CategoryColor")]
        public string CategoryColor
        {
            get; set;
        }
    }
}
