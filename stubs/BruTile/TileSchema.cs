// Stands in for BruTile: a tile schema (levels, origin, extent) and the tiles that cover a query.
using System;
using System.Collections.Generic;
using System.Linq;

namespace BruTile
{
    public interface ITileSchema
    {
        string Name { get; }
        string Format { get; }
        Extent Extent { get; }
        YAxis YAxis { get; }

        /// <summary>Keyed by zoom level.</summary>
        IDictionary<int, Resolution> Resolutions { get; }

        long GetMatrixWidth(int level);
        long GetMatrixHeight(int level);

        /// <summary>Tiles of the level nearest to unitsPerPixel that cover the extent.</summary>
        IEnumerable<TileInfo> GetTileInfos(Extent extent, double unitsPerPixel);

        IEnumerable<TileInfo> GetTileInfos(Extent extent, int level);
    }

    /// <summary>
    /// Tile (col, row) of a level spans OriginX + col * w to OriginX + (col + 1) * w, with w the tile
    /// width in world units. Rows run up from OriginY (TMS) or down from it (OSM).
    /// </summary>
    public class TileSchema : ITileSchema
    {
        public string Name { get; set; }
        public string Format { get; set; }
        public Extent Extent { get; set; }
        public YAxis YAxis { get; set; }
        public double OriginX { get; set; }
        public double OriginY { get; set; }
        public IDictionary<int, Resolution> Resolutions { get; } = new SortedDictionary<int, Resolution>();

        public long GetMatrixWidth(int level)
        {
            var r = Resolutions[level];
            if (r.MatrixWidth > 0) return r.MatrixWidth;
            return Math.Max(1, (long)Math.Ceiling((Extent.MaxX - OriginX) / (r.TileWidth * r.UnitsPerPixel)));
        }

        public long GetMatrixHeight(int level)
        {
            var r = Resolutions[level];
            if (r.MatrixHeight > 0) return r.MatrixHeight;
            var span = YAxis == YAxis.TMS ? Extent.MaxY - OriginY : OriginY - Extent.MinY;
            return Math.Max(1, (long)Math.Ceiling(span / (r.TileHeight * r.UnitsPerPixel)));
        }

        /// <summary>
        /// The level whose resolution is nearest by ratio (so 2 and 8 are equally far from 4); on a
        /// tie the finer level wins. Throws when the schema has no levels.
        /// </summary>
        public int GetNearestLevel(double unitsPerPixel)
        {
            if (Resolutions.Count == 0) throw new InvalidOperationException("The tile schema has no levels");
            return Resolutions.Values
                .OrderBy(r => Math.Abs(Math.Log(r.UnitsPerPixel / unitsPerPixel)))
                .ThenBy(r => r.UnitsPerPixel)
                .First().Level;
        }

        public IEnumerable<TileInfo> GetTileInfos(Extent extent, double unitsPerPixel)
        {
            if (double.IsNaN(unitsPerPixel) || unitsPerPixel <= 0 || Resolutions.Count == 0)
                return Enumerable.Empty<TileInfo>();
            return GetTileInfos(extent, GetNearestLevel(unitsPerPixel));
        }

        public IEnumerable<TileInfo> GetTileInfos(Extent extent, int level)
        {
            if (!Resolutions.TryGetValue(level, out var r)) yield break;
            if (!IsFinite(extent) || !extent.Intersects(Extent)) yield break;
            var query = extent.Intersect(Extent);

            var tileWidth = r.TileWidth * r.UnitsPerPixel;
            var tileHeight = r.TileHeight * r.UnitsPerPixel;
            var lastCol = GetMatrixWidth(level) - 1;
            var lastRow = GetMatrixHeight(level) - 1;

            var (minCol, maxCol) = Span((query.MinX - OriginX) / tileWidth, (query.MaxX - OriginX) / tileWidth);
            var (minRow, maxRow) = YAxis == YAxis.TMS
                ? Span((query.MinY - OriginY) / tileHeight, (query.MaxY - OriginY) / tileHeight)
                : Span((OriginY - query.MaxY) / tileHeight, (OriginY - query.MinY) / tileHeight);
            minCol = Math.Max(minCol, 0);
            minRow = Math.Max(minRow, 0);
            maxCol = Math.Min(maxCol, lastCol);
            maxRow = Math.Min(maxRow, lastRow);

            for (var row = minRow; row <= maxRow; row++)
                for (var col = minCol; col <= maxCol; col++)
                    yield return new TileInfo { Index = new TileIndex((int)col, (int)row, level), Extent = GetTileExtent(col, row, r) };
        }

        private Extent GetTileExtent(long col, long row, Resolution r)
        {
            var w = r.TileWidth * r.UnitsPerPixel;
            var h = r.TileHeight * r.UnitsPerPixel;
            var minX = OriginX + col * w;
            var minY = YAxis == YAxis.TMS ? OriginY + row * h : OriginY - (row + 1) * h;
            return new Extent(minX, minY, minX + w, minY + h);
        }

        /// <summary>Cells covered by the half-open range [from, to), at least the cell holding from.</summary>
        private static (long, long) Span(double from, double to)
        {
            var first = (long)Math.Floor(from);
            return (first, Math.Max(first, (long)Math.Ceiling(to) - 1));
        }

        private static bool IsFinite(Extent e) =>
            double.IsFinite(e.MinX) && double.IsFinite(e.MinY) && double.IsFinite(e.MaxX) && double.IsFinite(e.MaxY);
    }
}
