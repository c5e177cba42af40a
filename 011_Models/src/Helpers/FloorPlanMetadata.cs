/*
 * Holds the zoom range, format and coordinate bounds for a floor plan, linked back to it by
 * FloorPlanId.
 */
namespace Models.Helpers
{
    public class FloorPlanMetadata
    {
        public int MinZoom { get; set; }

        public int MaxZoom { get; set; }

        public string Format { get; set; }

        public double MinX { get; set; }

        public double MinY { get; set; }

        public double MaxX { get; set; }

        public double MaxY { get; set; }

        public long FloorPlanId { get; set; }
    }
}
