/*
 * Holds one project-scoped assignment row that links a user id to a category, with active and
 * deleted flags. Id, version, dates and ProjectId come from ProjectReferencedBeanEntity.
 */
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace Models
{
    public class Assignment : ProjectReferencedBeanEntity
    {
        [JsonProperty("CategoryName")]
        public string CategoryName { get; set; }

        [JsonProperty("CategoryId")]
        public long CategoryId { get; set; }

        [JsonProperty("UserId")]
        public long UserId { get; set; }

        /// <summary>
        /// The JSON keys are Active and Deleted, not the C# property names.
        /// </summary>
        [JsonProperty("Active")]
        public bool IsActive { get; set; }

        [JsonProperty("Deleted")]
        public bool IsDeleted { get; set; }
    }
}
