// Stands in for BruTile: tile addresses, tiles, zoom-level resolutions and the tile-source contract.
namespace BruTile
{
    /// <summary>A tile's column and row within the matrix of its zoom level.</summary>
    public readonly record struct TileIndex(int Col, int Row, int Level);

    public class TileInfo
    {
        public TileIndex Index { get; set; }
        public Extent Extent { get; set; }
    }

    /// <summary>One zoom level: world units per pixel, tile size in pixels and the tile matrix size.</summary>
    public readonly struct Resolution
    {
        public Resolution(int level, double unitsPerPixel, int tileWidth = 256, int tileHeight = 256,
            long matrixWidth = 0, long matrixHeight = 0)
        {
            Level = level;
            UnitsPerPixel = unitsPerPixel;
            TileWidth = tileWidth;
            TileHeight = tileHeight;
            MatrixWidth = matrixWidth;
            MatrixHeight = matrixHeight;
        }

        public int Level { get; }
        public double UnitsPerPixel { get; }
        public int TileWidth { get; }
        public int TileHeight { get; }

        /// <summary>Columns and rows of the level; 0 means "as many as the schema extent needs".</summary>
        public long MatrixWidth { get; }
        public long MatrixHeight { get; }
    }

    public interface ITileSource
    {
        ITileSchema Schema { get; }
        string Name { get; }

        /// <summary>The tile's encoded image, or null when the source has no such tile.</summary>
        byte[] GetTile(TileInfo tileInfo);
    }
}
