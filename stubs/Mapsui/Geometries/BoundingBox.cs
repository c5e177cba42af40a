// Stands in for Mapsui: an axis-aligned box in world units (y grows upward: Top is MaxY).
using System;
using System.Globalization;

namespace Mapsui.Geometries
{
    public class BoundingBox
    {
        /// <summary>Corners may come in any order; the box keeps the smaller of each pair as Min.</summary>
        public BoundingBox(double minX, double minY, double maxX, double maxY)
        {
            MinX = Math.Min(minX, maxX);
            MinY = Math.Min(minY, maxY);
            MaxX = Math.Max(minX, maxX);
            MaxY = Math.Max(minY, maxY);
        }

        public BoundingBox(Point min, Point max) : this(min.X, min.Y, max.X, max.Y)
        {
        }

        public double MinX { get; }
        public double MinY { get; }
        public double MaxX { get; }
        public double MaxY { get; }
        public Point Min => new Point(MinX, MinY);
        public Point Max => new Point(MaxX, MaxY);
        public double Left => MinX;
        public double Right => MaxX;
        public double Top => MaxY;
        public double Bottom => MinY;
        public double Width => MaxX - MinX;
        public double Height => MaxY - MinY;
        public Point Centroid => new Point((MinX + MaxX) / 2, (MinY + MaxY) / 2);

        /// <summary>Edges count as inside.</summary>
        public bool Contains(Point point) =>
            point.X >= MinX && point.X <= MaxX && point.Y >= MinY && point.Y <= MaxY;

        /// <summary>Boxes that share only an edge or a corner intersect; null never does.</summary>
        public bool Intersects(BoundingBox box) =>
            box != null && box.MinX <= MaxX && box.MaxX >= MinX && box.MinY <= MaxY && box.MaxY >= MinY;

        /// <summary>A new box around both; joining null gives a copy.</summary>
        public BoundingBox Join(BoundingBox box) =>
            box == null ? Clone() : new BoundingBox(Math.Min(MinX, box.MinX), Math.Min(MinY, box.MinY),
                Math.Max(MaxX, box.MaxX), Math.Max(MaxY, box.MaxY));

        /// <summary>A new box wider by amount on every side.</summary>
        public BoundingBox Grow(double amount) => new BoundingBox(MinX - amount, MinY - amount, MaxX + amount, MaxY + amount);

        /// <summary>Distance from the point to the nearest edge; 0 inside.</summary>
        public double Distance(Point point)
        {
            var dx = Math.Max(0, Math.Max(MinX - point.X, point.X - MaxX));
            var dy = Math.Max(0, Math.Max(MinY - point.Y, point.Y - MaxY));
            return Math.Sqrt(dx * dx + dy * dy);
        }

        public BoundingBox Clone() => new BoundingBox(MinX, MinY, MaxX, MaxY);

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "[{0}, {1}, {2}, {3}]", MinX, MinY, MaxX, MaxY);
    }
}
