/*
 * Holds a sub project's name, category data and flags as read from PascalCase JSON.
 */
using Newtonsoft.Json;
using Models.Helpers;
using SQLiteNetExtensions.Attributes;

namespace Models
{
    public class SubProjectEntity : ProjectReferencedBeanEntity
    {
        public SubProjectEntity()
        {
        }

        #region Properties

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("CategoryName")]
        public string CategoryName { get; set; }

        [JsonProperty("CategoryId")]
        public int CategoryId { get; set; }

        [JsonProperty("IsPredefined")]
        public bool IsPredefined { get; set; }

        /// <summary>
        /// Status goes through BooleanJsonConverter, so "Yes", "n", "1" or "true" in the payload
        /// all bind to the bool.
        /// </summary>
        [JsonProperty("Status")]
        [JsonConverter(typeof(BooleanJsonConverter))]
        public bool Status { get; set; }

        /// <summary>
        /// IsUnassigned is skipped by JSON, so only local code sets it.
        /// </summary>
        [JsonIgnore]
        public bool IsUnassigned { get; set; }

        [JsonProperty("CategoryColor")]
        public string CategoryColor { get; set; }
             
        #endregion
    }
}
