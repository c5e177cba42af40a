// Stands in for Mapsui: the map (layers, locks, limiter) and the min/max pair the limiter works with.
using System.Collections.Generic;
using System.Linq;
using Mapsui.Fetcher;
using Mapsui.Geometries;
using Mapsui.Layers;
using Mapsui.Styles;

namespace Mapsui
{
    public class Map
    {
        public Map()
        {
            Layers.Added += layer => layer.DataChanged += (sender, args) => DataChanged?.Invoke(sender, args);
        }

        public LayerCollection Layers { get; } = new LayerCollection();
        public Color BackColor { get; set; } = Color.White;

        /// <summary>Applied after every change of the MapView's viewport; null means no limits.</summary>
        public IViewportLimiter Limiter { get; set; }

        /// <summary>Touch panning is refused while set; code can still move the viewport.</summary>
        public bool PanLock { get; set; }

        /// <summary>Rotation by touch and by Navigator.RotateTo is refused while set.</summary>
        public bool RotationLock { get; set; }

        /// <summary>Box around every layer's envelope; null when no layer has one.</summary>
        public BoundingBox Envelope
        {
            get
            {
                BoundingBox result = null;
                foreach (var box in Layers.Select(l => l.Envelope).Where(b => b != null))
                    result = result == null ? box.Clone() : result.Join(box);
                return result;
            }
        }

        /// <summary>The resolutions of the first enabled layer that has any, coarsest first.</summary>
        public IReadOnlyList<double> Resolutions =>
            Layers.Where(l => l.Enabled).Select(l => l.Resolutions).FirstOrDefault(r => r != null && r.Count > 0)
            ?? new List<double>();

        /// <summary>Raised when any layer's data changed (sender is the layer).</summary>
        public event DataChangedEventHandler DataChanged;

        public void RefreshData(BoundingBox extent, double resolution, bool majorChange)
        {
            foreach (var layer in Layers.Where(l => l.Enabled))
                layer.RefreshData(extent, resolution, majorChange);
        }
    }

    /// <summary>Min and Max of two values given in either order.</summary>
    public class MinMax
    {
        public MinMax(double value1, double value2)
        {
            Min = System.Math.Min(value1, value2);
            Max = System.Math.Max(value1, value2);
        }

        public double Min { get; }
        public double Max { get; }
    }
}
