// Stands in for BruTile: an axis-aligned rectangle in world units, and the direction of tile rows.
using System;

namespace BruTile
{
    public readonly struct Extent
    {
        public Extent(double minX, double minY, double maxX, double maxY)
        {
            if (minX > maxX || minY > maxY)
                throw new ArgumentException($"Extent min ({minX}, {minY}) lies above max ({maxX}, {maxY})");
            MinX = minX;
            MinY = minY;
            MaxX = maxX;
            MaxY = maxY;
        }

        public double MinX { get; }
        public double MinY { get; }
        public double MaxX { get; }
        public double MaxY { get; }
        public double Width => MaxX - MinX;
        public double Height => MaxY - MinY;

        /// <summary>Edges that only touch do not count, so a query never pulls in a neighbouring tile.</summary>
        public bool Intersects(Extent other) =>
            MinX < other.MaxX && other.MinX < MaxX && MinY < other.MaxY && other.MinY < MaxY;

        public Extent Intersect(Extent other) =>
            new Extent(Math.Max(MinX, other.MinX), Math.Max(MinY, other.MinY),
                Math.Min(MaxX, other.MaxX), Math.Min(MaxY, other.MaxY));

        public override string ToString() => $"[{MinX}, {MinY}, {MaxX}, {MaxY}]";
    }

    /// <summary>TMS counts tile rows up from the bottom of the schema; OSM counts them down from the top.</summary>
    public enum YAxis
    {
        TMS,
        OSM
    }
}
