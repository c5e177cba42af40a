// Stands in for Mapsui: a layer that reads its features from a provider, and one whose features are added by hand.
using System.Collections.Generic;
using System.Linq;
using Mapsui.Fetcher;
using Mapsui.Geometries;
using Mapsui.Providers;

namespace Mapsui.Layers
{
    /// <summary>Reads the provider on each query, so a new DataSource shows at once.</summary>
    public class Layer : BaseLayer
    {
        private IProvider dataSource;

        public Layer()
        {
        }

        public Layer(string name)
        {
            Name = name;
        }

        /// <summary>Setting it raises DataChanged.</summary>
        public IProvider DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                OnDataChanged(new DataChangedEventArgs());
            }
        }

        public override BoundingBox Envelope => DataSource?.GetExtents();

        public override IEnumerable<IFeature> GetFeaturesInView(BoundingBox box, double resolution) =>
            DataSource?.GetFeaturesInView(box, resolution) ?? Enumerable.Empty<IFeature>();

        /// <summary>Nothing to fetch: the provider is read live.</summary>
        public override void RefreshData(BoundingBox extent, double resolution, bool majorChange)
        {
        }
    }

    /// <summary>Add and Clear do not raise DataChanged; DataHasChanged does.</summary>
    public class WritableLayer : BaseLayer
    {
        private readonly List<IFeature> features = new List<IFeature>();

        public void Add(IFeature feature)
        {
            lock (features) features.Add(feature);
        }

        public void Clear()
        {
            lock (features) features.Clear();
        }

        /// <summary>A snapshot, in the order added (the last one is drawn on top).</summary>
        public IEnumerable<IFeature> GetFeatures()
        {
            lock (features) return features.ToList();
        }

        public void DataHasChanged() => OnDataChanged(new DataChangedEventArgs());

        public override BoundingBox Envelope => MemoryProvider.Join(GetFeatures());

        public override IEnumerable<IFeature> GetFeaturesInView(BoundingBox box, double resolution) =>
            GetFeatures().Where(f => f.Geometry?.BoundingBox != null && f.Geometry.BoundingBox.Intersects(box)).ToList();

        public override void RefreshData(BoundingBox extent, double resolution, bool majorChange)
        {
        }
    }
}
