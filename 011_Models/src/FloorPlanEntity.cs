/*
 * Represents a project floor plan that is exchanged as an attachment. Only the file name, location
 * and deleted flag are serialized; geometry, rotation and the local Path are stored by SQLite but
 * excluded from JSON.
 */
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;
using System.Collections.Generic;

namespace Models
{
    public class FloorPlanEntity : ProjectReferencedBeanEntity
    {
        public FloorPlanEntity()
        {
            // Starting with an empty list lets callers add penetrations to a new floor plan
            // without a null check.
            this.PenetrationEntities = new List<PenetrationEntity>();
        }

        [JsonProperty("FileName")]
        public string FileName { get; set; }

        [JsonProperty("Deleted")]
        public bool IsDeleted { get; set; }

        [JsonProperty("Location")]
        public string Location { get; set; }

        /// <summary>
        /// Height, width, rotation and the lower-left corner are set locally and never read from or
        /// written to JSON.
        /// </summary>
        [JsonIgnore]
        public double Height { get; set; }

        [JsonIgnore]
        public double Width { get; set; }

        [JsonIgnore]
        public int Rotation { get; set; }

        [JsonIgnore]
        public double LowerLeftX { get; set; }

        [JsonIgnore]
        public double LowerLeftY { get; set; }

        [JsonIgnore]
        public string Path { get; set; }

        [JsonIgnore]
        [OneToMany]
        public List<PenetrationEntity> PenetrationEntities { get; set; }

    }
}
