// Stands in for BruTile: the web-mercator (EPSG:3857) tile schema, 256-pixel tiles, 2^z by 2^z per level.
using System;
using System.Collections.Generic;
using System.Linq;

namespace BruTile.Predefined
{
    public class GlobalSphericalMercator : TileSchema
    {
        /// <summary>Half the equator of the WGS84 sphere in metres (pi * 6378137).</summary>
        private const double HalfWorld = 20037508.342789244;
        private const int TileSize = 256;

        /// <param name="zoomLevels">Levels the schema holds; 0 to 19 when null.</param>
        /// <param name="extent">Where tiles exist; the whole world when null.</param>
        public GlobalSphericalMercator(string format = "png", YAxis yAxis = YAxis.OSM, IEnumerable<int> zoomLevels = null,
            string name = null, Extent? extent = null)
        {
            Name = name ?? "GlobalSphericalMercator";
            Format = format;
            YAxis = yAxis;
            OriginX = -HalfWorld;
            OriginY = yAxis == YAxis.OSM ? HalfWorld : -HalfWorld;
            Extent = extent ?? new Extent(-HalfWorld, -HalfWorld, HalfWorld, HalfWorld);
            foreach (var level in zoomLevels ?? Enumerable.Range(0, 20))
            {
                var tiles = 1L << level;
                Resolutions[level] = new Resolution(level, 2 * HalfWorld / TileSize / tiles, TileSize, TileSize, tiles, tiles);
            }
        }

        internal static Extent FromLonLat(double minLon, double minLat, double maxLon, double maxLat)
        {
            double X(double lon) => lon * HalfWorld / 180;
            double Y(double lat) => Math.Log(Math.Tan((90 + lat) * Math.PI / 360)) * HalfWorld / Math.PI;
            return new Extent(X(minLon), Y(minLat), X(maxLon), Y(maxLat));
        }
    }
}
