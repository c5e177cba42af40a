/*
 * Holds display metadata for one floor plan: a zoom range, an image format and coordinate bounds
 * from MinX/MinY to MaxX/MaxY. It is linked to FloorPlanEntity through the AttachmentId key.
 */
using Newtonsoft.Json;
using SQLiteNetExtensions.Attributes;

namespace Models
{
    /// <summary>
    /// Derives from BaseEntity directly, so it has an id but no version or timestamps.
    /// </summary>
    public class FloorPlanMetaDataEntity : BaseEntity
    {
        /// <summary>
        /// The JSON keys MinZoomLevel and MaxZoomLevel map to the shorter property names.
        /// </summary>
        [JsonProperty("MinZoomLevel")]
        public int MinZoom { get; set; }

        [JsonProperty("MaxZoomLevel")]
        public int MaxZoom { get; set; }

        [JsonProperty("Format")]
        public string Format { get; set; }

        [JsonProperty("MinX")]
        public double MinX { get; set; }

        [JsonProperty("MinY")]
        public double MinY { get; set; }

        [JsonProperty("MaxX")]
        public double MaxX { get; set; }

        [JsonProperty("MaxY")]
        public double MaxY { get; set; }

        [JsonProperty("AttachmentId")]
        [ForeignKey(typeof(FloorPlanEntity))]
        public long FloorPlanId { get; set; }
    }
}
