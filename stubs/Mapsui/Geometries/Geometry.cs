// Stands in for Mapsui: the geometry contract shared by points, lines and rasters.
using System.Collections.Generic;

namespace Mapsui.Geometries
{
    public interface IGeometry
    {
        /// <summary>Null for a geometry without vertices.</summary>
        BoundingBox BoundingBox { get; }

        /// <summary>Shortest distance in world units from the point to the geometry.</summary>
        double Distance(Point point);

        /// <summary>The geometry's own vertices (live objects: moving one moves the geometry).</summary>
        IEnumerable<Point> MainVertices();
    }

    public abstract class Geometry : IGeometry
    {
        public abstract BoundingBox BoundingBox { get; }
        public abstract double Distance(Point point);
        public abstract IEnumerable<Point> MainVertices();
    }
}
