/*
 * Carries width, height, rotation and lower-left coordinates under PascalCase JSON keys. These
 * match the geometry fields that FloorPlanInfo.Equals compares.
 */
using Newtonsoft.Json;

namespace Models.Synchronization
{
    public class Dimension
    {
        #region Properties

        [JsonProperty("Width")]
        public double Width { get; set; }

        [JsonProperty("Height")]
        public double Height { get; set; }

        [JsonProperty("Rotation")]
        public int Rotation { get; set; }

        [JsonProperty("LowerLeftX")]
        public double LowerLeftX { get; set; }

        [JsonProperty("LowerLeftY")]
        public double LowerLeftY { get; set; }

        #endregion
    }
}
