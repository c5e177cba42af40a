// Stands in for BruTile: a tile source over an MBTiles file (SQLite tables "metadata" and "tiles").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BruTile.Predefined;
using SQLite;

namespace BruTile.MbTiles
{
    public enum MbTilesType
    {
        None,
        BaseLayer,
        Overlay
    }

    /// <summary>
    /// Opens the file read-only for each read, so the app may replace or delete it between reads.
    /// MBTiles rows count up from the bottom (TMS); for an OSM schema the row is flipped on read.
    /// </summary>
    public class MbTilesTileSource : ITileSource
    {
        private readonly SQLiteConnectionString connectionString;

        /// <param name="schema">When null the schema is built from the file: web mercator, TMS rows, extent
        /// from the "bounds" metadata (else the world), levels as below.</param>
        /// <param name="type">When None, the "type" metadata decides.</param>
        /// <param name="determineZoomLevelsFromTilesTable">For a schema read from the file: take the levels
        /// present in the tiles table instead of the minzoom/maxzoom metadata.</param>
        public MbTilesTileSource(SQLiteConnectionString connectionString, ITileSchema schema = null,
            MbTilesType type = MbTilesType.None, bool determineZoomLevelsFromTilesTable = false)
        {
            this.connectionString = new SQLiteConnectionString(connectionString.DatabasePath,
                SQLiteOpenFlags.ReadOnly | SQLiteOpenFlags.FullMutex, connectionString.StoreDateTimeAsTicks);

            using (var db = new SQLiteConnection(this.connectionString))
            {
                Metadata = db.Query<MetadataRow>("SELECT name, value FROM metadata")
                    .Where(row => row.Name != null)
                    .GroupBy(row => row.Name)
                    .ToDictionary(g => g.Key, g => g.Last().Value);
                Name = Read("name");
                Format = Read("format") ?? "png";
                Type = type != MbTilesType.None ? type : ParseType(Read("type"));
                Schema = schema ?? ReadSchema(db, determineZoomLevelsFromTilesTable);
            }
        }

        public ITileSchema Schema { get; }
        public string Name { get; }
        public string Format { get; }
        public MbTilesType Type { get; }

        /// <summary>Every name/value row of the metadata table.</summary>
        public IReadOnlyDictionary<string, string> Metadata { get; }

        public byte[] GetTile(TileInfo tileInfo)
        {
            var index = tileInfo.Index;
            long row = Schema.YAxis == YAxis.TMS ? index.Row : Schema.GetMatrixHeight(index.Level) - 1 - index.Row;
            using (var db = new SQLiteConnection(connectionString))
            {
                return db.ExecuteScalar<byte[]>(
                    "SELECT tile_data FROM tiles WHERE zoom_level = ? AND tile_column = ? AND tile_row = ?",
                    index.Level, index.Col, row);
            }
        }

        private string Read(string name) => Metadata.TryGetValue(name, out var value) && !string.IsNullOrWhiteSpace(value) ? value : null;

        private ITileSchema ReadSchema(SQLiteConnection db, bool zoomLevelsFromTiles)
        {
            IEnumerable<int> levels = null;
            if (!zoomLevelsFromTiles && int.TryParse(Read("minzoom"), out var min) && int.TryParse(Read("maxzoom"), out var max) && min <= max)
                levels = Enumerable.Range(min, max - min + 1);
            levels ??= db.QueryScalars<int>("SELECT DISTINCT zoom_level FROM tiles ORDER BY zoom_level");

            Extent? extent = null;
            var bounds = Read("bounds")?.Split(',')
                .Select(v => double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : double.NaN)
                .ToArray();
            if (bounds != null && bounds.Length == 4 && bounds.All(double.IsFinite) && bounds[0] <= bounds[2] && bounds[1] <= bounds[3])
                extent = GlobalSphericalMercator.FromLonLat(bounds[0], bounds[1], bounds[2], bounds[3]);

            return new GlobalSphericalMercator(Format, YAxis.TMS, levels.ToList(), Name, extent);
        }

        private static MbTilesType ParseType(string type) =>
            string.Equals(type, "overlay", StringComparison.OrdinalIgnoreCase) ? MbTilesType.Overlay
            : string.Equals(type, "baselayer", StringComparison.OrdinalIgnoreCase) ? MbTilesType.BaseLayer
            : MbTilesType.None;

        private class MetadataRow
        {
            public string Name { get; set; }
            public string Value { get; set; }
        }
    }
}
