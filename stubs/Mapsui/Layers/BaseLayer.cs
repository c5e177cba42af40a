// Stands in for Mapsui: the layer contract and the base class the app's own layers derive from.
using System;
using System.Collections.Generic;
using Mapsui.Fetcher;
using Mapsui.Geometries;
using Mapsui.Providers;
using Mapsui.Styles;

namespace Mapsui.Layers
{
    public interface ILayer
    {
        string Name { get; set; }
        bool Enabled { get; set; }

        /// <summary>The layer shows (and answers taps) at resolutions from MinVisible to MaxVisible, both included.</summary>
        double MinVisible { get; set; }
        double MaxVisible { get; set; }

        bool IsMapInfoLayer { get; set; }

        /// <summary>Used for features that carry no style of their own.</summary>
        IStyle Style { get; set; }

        BoundingBox Envelope { get; }

        /// <summary>Zoom resolutions the layer is made for, coarsest first; empty when it has none.</summary>
        IReadOnlyList<double> Resolutions { get; }

        IEnumerable<IFeature> GetFeaturesInView(BoundingBox box, double resolution);

        void RefreshData(BoundingBox extent, double resolution, bool majorChange);

        event DataChangedEventHandler DataChanged;
    }

    public abstract class BaseLayer : ILayer
    {
        public string Name { get; set; }
        public bool Enabled { get; set; } = true;
        public double MinVisible { get; set; }
        public double MaxVisible { get; set; } = double.MaxValue;
        public bool IsMapInfoLayer { get; set; }
        public IStyle Style { get; set; } = new VectorStyle();

        public abstract BoundingBox Envelope { get; }

        public virtual IReadOnlyList<double> Resolutions => Array.Empty<double>();

        public abstract IEnumerable<IFeature> GetFeaturesInView(BoundingBox box, double resolution);

        public abstract void RefreshData(BoundingBox extent, double resolution, bool majorChange);

        public event DataChangedEventHandler DataChanged;

        protected virtual void OnDataChanged(DataChangedEventArgs args) => DataChanged?.Invoke(this, args);

        public override string ToString() => Name ?? GetType().Name;
    }
}
