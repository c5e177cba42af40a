// Stands in for Mapsui: a layer of image tiles fetched from a BruTile tile source for the viewed extent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BruTile;
using Mapsui.Fetcher;
using Mapsui.Geometries;
using Mapsui.Providers;

namespace Mapsui.Layers
{
    /// <summary>
    /// RefreshData fetches, on the calling thread, the tiles of the level nearest the resolution that
    /// cover the extent and are not cached yet, then raises DataChanged. GetFeaturesInView returns the
    /// cached tiles of that level as features with a Raster geometry.
    /// </summary>
    public class TileLayer : BaseLayer
    {
        private readonly Dictionary<TileIndex, IFeature> cache = new Dictionary<TileIndex, IFeature>();
        private ITileSource tileSource;
        private CancellationTokenSource fetch = new CancellationTokenSource();

        public TileLayer()
        {
            Name = "TileLayer";
        }

        public TileLayer(ITileSource tileSource) : this()
        {
            this.tileSource = tileSource;
        }

        /// <summary>Setting it aborts a running fetch, empties the cache and raises DataChanged.</summary>
        public ITileSource TileSource
        {
            get => tileSource;
            set
            {
                AbortFetch();
                ClearCache();
                tileSource = value;
                OnDataChanged(new DataChangedEventArgs());
            }
        }

        public override BoundingBox Envelope
        {
            get
            {
                var schema = tileSource?.Schema;
                return schema == null ? null : new BoundingBox(schema.Extent.MinX, schema.Extent.MinY, schema.Extent.MaxX, schema.Extent.MaxY);
            }
        }

        public override IReadOnlyList<double> Resolutions =>
            tileSource?.Schema?.Resolutions.Values.Select(r => r.UnitsPerPixel).OrderByDescending(r => r).ToList()
            ?? (IReadOnlyList<double>)Array.Empty<double>();

        public override IEnumerable<IFeature> GetFeaturesInView(BoundingBox box, double resolution)
        {
            var wanted = TilesFor(tileSource, box, resolution).Select(t => t.Index).ToList();
            lock (cache)
                return wanted.Where(cache.ContainsKey).Select(i => cache[i]).ToList();
        }

        public override void RefreshData(BoundingBox extent, double resolution, bool majorChange)
        {
            var source = tileSource;
            var token = fetch.Token;
            var fetched = 0;
            Exception error = null;
            foreach (var tile in TilesFor(source, extent, resolution))
            {
                if (token.IsCancellationRequested) break;
                lock (cache)
                    if (cache.ContainsKey(tile.Index)) continue;
                try
                {
                    var data = source.GetTile(tile);
                    if (data == null) continue;
                    var feature = new Feature
                    {
                        Geometry = new Raster(new MemoryStream(data),
                            new BoundingBox(tile.Extent.MinX, tile.Extent.MinY, tile.Extent.MaxX, tile.Extent.MaxY))
                    };
                    lock (cache)
                        if (ReferenceEquals(source, tileSource)) cache[tile.Index] = feature;
                    fetched++;
                }
                catch (Exception e)
                {
                    error = e;
                    break;
                }
            }

            if (fetched > 0 || error != null || token.IsCancellationRequested)
                OnDataChanged(new DataChangedEventArgs(error, token.IsCancellationRequested));
        }

        /// <summary>Stops a fetch in progress; the next RefreshData fetches again.</summary>
        public void AbortFetch()
        {
            var old = Interlocked.Exchange(ref fetch, new CancellationTokenSource());
            old.Cancel();
        }

        public void ClearCache()
        {
            lock (cache) cache.Clear();
        }

        private static IEnumerable<TileInfo> TilesFor(ITileSource source, BoundingBox box, double resolution)
        {
            var schema = source?.Schema;
            if (schema == null || box == null) return Enumerable.Empty<TileInfo>();
            return schema.GetTileInfos(new Extent(box.MinX, box.MinY, box.MaxX, box.MaxY), resolution);
        }
    }
}
