/*
 * Precomputes clustered feature sets for a fixed list of map resolutions and serves the level
 * nearest the current zoom. The constructor builds every level once, through FillClusters,
 * GetClusters and GetClusterFeatures. Each level after the first is clustered from the previous
 * level's output, so clusters can merge into larger clusters as resolution grows.
 * GetFeaturesInView then only looks up the closest stored level through GetKey and filters it by
 * the view box. The stored dictionary and the map envelope captured at construction are the only
 * state, and they are not rebuilt afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Mapsui.Geometries;
using Mapsui.Layers;
using Mapsui.Providers;

namespace RentaNia.Helpers.TiledFloorPlanHelpers
{
    public class ClusterProvider : IProvider
    {
        private const int MaxCountWithoutCluster = 1;
        /// <summary>
        /// Cluster radius in screen pixels; it is multiplied by the resolution (map units per
        /// pixel) to get a map-unit distance.
        /// </summary>
        private const int ClusterMargin = 50;

        private readonly double minVisible;
        private readonly string mixedColor;
        private Dictionary<double, IEnumerable<IFeature>> currentFeatures;

        private BoundingBox boundingBox;

        public ClusterProvider(Features features, double minVisible, Mapsui.UI.Forms.MapView map, IReadOnlyList<double> resolutions, string mixedColor)
        {
            this.minVisible = minVisible;
            this.mixedColor = mixedColor;
            currentFeatures = new Dictionary<double, IEnumerable<IFeature>>();
            // The map envelope is read once here, so GetExtents keeps reporting this box even if
            // the map changes later.
            boundingBox = map.Map.Envelope;
            FillClusters(features, minVisible, resolutions);
        }

        public string CRS { get; set; }

        /// <summary>
        /// Returns null when zoomed in below minVisible or when the resolution is infinite.
        /// Otherwise it takes the nearest precomputed level and lazily yields those features whose
        /// geometry box intersects the requested box. Features without geometry are skipped.
        /// </summary>
        public IEnumerable<IFeature> GetFeaturesInView(BoundingBox box, double resolution)
        {
            // case when we are not in visibility zone
            if (double.IsInfinity(resolution) || resolution < minVisible)
            {
                return null;
            }

            double key = GetKey(resolution);
            return currentFeatures[key].Where(x => x.Geometry != null && x.Geometry.BoundingBox.Intersects(box));
        }

        public BoundingBox GetExtents()
        {
            return boundingBox;
        }

        /// <summary>
        /// Finds the stored resolution closest to the requested one, considering only keys above
        /// minVisible. If none qualifies, the largest key is used. With keys enumerated 2, 4, 8 and
        /// a request of 5, the distances are 3, 1 and 3, so 4 is chosen. On equal distances, the
        /// key enumerated later wins because the test uses &lt;=.
        /// </summary>
        private double GetKey(double resolution)
        {
            double key = currentFeatures.Keys.Max();
            double accuracy = double.MaxValue;

            // get closest resolution, which will give features which are visible
            for (int i = 0; i < currentFeatures.Count; i++)
            {
                double r = currentFeatures.ElementAt(i).Key;
                double distance = Math.Abs(resolution - r);

                if (distance <= accuracy && r > minVisible)
                {
                    key = r;
                    accuracy = distance;
                }
            }

            return key;
        }

        private void FillClusters(Features features, double minVisible, IReadOnlyList<double> resolutions)
        {
            if (resolutions == null)
            {
                return;
            }

            // Only resolutions above minVisible get a level, sorted ascending so each level can
            // build on the finer one before it.
            resolutions = resolutions.Where(r => r > minVisible).OrderBy(x => x).ToList();

            // If no resolution passes the filter, FirstOrDefault gives 0. A single level keyed 0
            // is then built with a zero cluster distance, so every feature stays on its own.
            List<Mapsui.Providers.Feature> clusters = GetClusters(resolutions.FirstOrDefault(), features);
            currentFeatures.Add(resolutions.FirstOrDefault(), clusters);
            for (int i = 1; i < resolutions.Count; i++)
            {
                double resolution = resolutions[i];
                // Skips repeated resolutions, which would otherwise make Add throw on a duplicate
                // key.
                if (!currentFeatures.Keys.Contains(resolution))
                {
                    clusters = GetClusters(resolution, currentFeatures[resolutions[i - 1]]);
                    currentFeatures.Add(resolution, clusters);
                }
            }
        }

        /// <summary>
        /// Turns raw groups into output features. A group with more than one member becomes one
        /// feature built by FeatureHelper.GetCluster with mixedColor, while single members are
        /// passed through unchanged. At or below minVisible, groups are never merged.
        /// </summary>
        private List<Mapsui.Providers.Feature> GetClusters(double resolution, IEnumerable<IFeature> features)
        {
            List<Mapsui.Providers.Feature> clusters = new List<Mapsui.Providers.Feature>();
            foreach (Cluster cluster in GetClusterFeatures(features, resolution))
            {
                if (minVisible < resolution)
                {
                    if (cluster.Features.Count > 1)
                    {
                        clusters.Add(FeatureHelper.GetCluster(cluster, mixedColor));
                    }
                    else
                    {
                        clusters.AddRange(cluster.Features.Select(feature => feature as Mapsui.Providers.Feature));
                    }
                }
                else
                {
                    clusters.AddRange(cluster.Features.Select(feature => feature as Mapsui.Providers.Feature));
                }
            }

            return clusters;
        }

        /// <summary>
        /// Greedy, order-dependent grouping. Each feature joins the first existing group whose box
        /// centroid lies closer than resolution × 50 to the centroid of the feature's box, and that
        /// group's box is then enlarged to include the feature. Because the box grows, its centroid
        /// moves, and later features are compared against the new centre. At resolution 2 the
        /// threshold is 100 map units. Every feature here must have non-null Geometry.
        /// </summary>
        private List<Cluster> GetClusterFeatures(IEnumerable<IFeature> features, double resolution)
        {
            var result = new List<Cluster>();

            double minDistance = resolution * ClusterMargin;

            foreach (var feature in features)
            {
                var cluster = result.FirstOrDefault(x => x.Box.Centroid.Distance(feature.Geometry.BoundingBox.Centroid) < minDistance);
                if (cluster != null)
                {
                    cluster.Features.Add(feature);
                    cluster.Box = cluster.Box.Join(feature.Geometry.BoundingBox);
                }
                else
                {
                    result.Add(new Cluster
                    {
                        Box = feature.Geometry.BoundingBox.Clone(),
                        Features = new List<IFeature> { feature },
                    });
                }
            }

            return result;
        }
    }
}
