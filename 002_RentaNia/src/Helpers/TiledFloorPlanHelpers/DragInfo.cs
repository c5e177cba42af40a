/*
 * Holds the feature being dragged, its vertex and the start offset to that vertex.
 */
using Mapsui.Geometries;
using Mapsui.Providers;

namespace RentaNia.Helpers.TiledFloorPlanHelpers
{
    public class DragInfo
    {
        public IFeature Feature { get; set; }
        public Point Vertex { get; set; }
        public Point StartOffsetToVertex { get; set; }
    }
}
