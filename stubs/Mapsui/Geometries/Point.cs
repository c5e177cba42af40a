// Stands in for Mapsui: a mutable point (world or screen units) and its read-only twin used by the viewport.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Mapsui.Geometries
{
    /// <summary>
    /// Equals is not overridden in this stub, so two points with the same X and Y are still unequal
    /// unless they are the same object, unlike Mapsui's Point, which compares the coordinates.
    /// </summary>
    public class Point : Geometry
    {
        public Point()
        {
        }

        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }

        public override BoundingBox BoundingBox => new BoundingBox(X, Y, X, Y);

        public override double Distance(Point point)
        {
            var dx = X - point.X;
            var dy = Y - point.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        public override IEnumerable<Point> MainVertices()
        {
            yield return this;
        }

        public Point Clone() => new Point(X, Y);

        public static Point operator -(Point a, Point b) => new Point(a.X - b.X, a.Y - b.Y);

        public static implicit operator ReadOnlyPoint(Point point) => point is null ? null : new ReadOnlyPoint(point.X, point.Y);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0}, {1})", X, Y);
    }

    public class ReadOnlyPoint
    {
        public ReadOnlyPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }
        public double Y { get; }

        public static implicit operator Point(ReadOnlyPoint point) => point is null ? null : new Point(point.X, point.Y);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0}, {1})", X, Y);
    }
}
