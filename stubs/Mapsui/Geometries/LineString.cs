// Stands in for Mapsui: a polyline of live vertices, a group of points, and a raster image placed on the map.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Mapsui.Geometries
{
    public class LineString : Geometry
    {
        public LineString()
        {
        }

        public LineString(IEnumerable<Point> vertices)
        {
            Vertices = vertices.ToList();
        }

        public IList<Point> Vertices { get; } = new List<Point>();
        /// <summary>
        /// An empty line gives null for StartPoint and EndPoint in this stub, unlike Mapsui's
        /// LineString, which throws when there are no vertices.
        /// </summary>
        public Point StartPoint => Vertices.Count > 0 ? Vertices[0] : null;
        public Point EndPoint => Vertices.Count > 0 ? Vertices[Vertices.Count - 1] : null;

        public override BoundingBox BoundingBox => Box(Vertices);

        public override double Distance(Point point)
        {
            if (Vertices.Count == 0) return double.MaxValue;
            if (Vertices.Count == 1) return Vertices[0].Distance(point);
            var best = double.MaxValue;
            for (var i = 1; i < Vertices.Count; i++)
                best = Math.Min(best, SegmentDistance(point, Vertices[i - 1], Vertices[i]));
            return best;
        }

        public override IEnumerable<Point> MainVertices() => Vertices;

        internal static BoundingBox Box(ICollection<Point> points) =>
            points.Count == 0 ? null
                : new BoundingBox(points.Min(p => p.X), points.Min(p => p.Y), points.Max(p => p.X), points.Max(p => p.Y));

        private static double SegmentDistance(Point p, Point a, Point b)
        {
            var dx = b.X - a.X;
            var dy = b.Y - a.Y;
            var lengthSquared = dx * dx + dy * dy;
            if (lengthSquared == 0) return p.Distance(a);
            var t = Math.Clamp(((p.X - a.X) * dx + (p.Y - a.Y) * dy) / lengthSquared, 0, 1);
            return p.Distance(new Point(a.X + t * dx, a.Y + t * dy));
        }
    }

    public class MultiPoint : Geometry
    {
        public MultiPoint(IEnumerable<Point> points)
        {
            Points = points.ToList();
        }

        public IList<Point> Points { get; }

        public override BoundingBox BoundingBox => LineString.Box(Points);

        public override double Distance(Point point) => Points.Count == 0 ? double.MaxValue : Points.Min(p => p.Distance(point));

        public override IEnumerable<Point> MainVertices() => Points;
    }

    /// <summary>An encoded image (a map tile) covering a box of the world.</summary>
    public class Raster : Geometry
    {
        private readonly BoundingBox box;

        public Raster(MemoryStream data, BoundingBox box)
        {
            Data = data;
            this.box = box;
        }

        public MemoryStream Data { get; }

        public override BoundingBox BoundingBox => box;

        public override double Distance(Point point) => box.Distance(point);

        public override IEnumerable<Point> MainVertices()
        {
            yield return new Point(box.MinX, box.MinY);
            yield return new Point(box.MaxX, box.MinY);
            yield return new Point(box.MaxX, box.MaxY);
            yield return new Point(box.MinX, box.MaxY);
        }
    }
}
