// Stands in for Mapsui: the data-source contract of a layer and a provider over features held in memory.
using System.Collections.Generic;
using System.Linq;
using Mapsui.Geometries;

namespace Mapsui.Providers
{
    public interface IProvider
    {
        string CRS { get; set; }

        /// <summary>Features whose geometry's box intersects the box (world units) at that resolution.</summary>
        IEnumerable<IFeature> GetFeaturesInView(BoundingBox box, double resolution);

        /// <summary>Box around all features; null when there are none.</summary>
        BoundingBox GetExtents();
    }

    public class MemoryProvider : IProvider
    {
        /// <summary>Keeps its own copy of the sequence: later changes to the caller's list are not seen.</summary>
        public MemoryProvider(IEnumerable<IFeature> features)
        {
            Features = (features ?? Enumerable.Empty<IFeature>()).ToList();
        }

        public IReadOnlyList<IFeature> Features { get; }
        public string CRS { get; set; }

        public IEnumerable<IFeature> GetFeaturesInView(BoundingBox box, double resolution) =>
            Features.Where(f => f.Geometry?.BoundingBox != null && f.Geometry.BoundingBox.Intersects(box)).ToList();

        public BoundingBox GetExtents() => Join(Features);

        internal static BoundingBox Join(IEnumerable<IFeature> features)
        {
            BoundingBox result = null;
            foreach (var box in features.Select(f => f.Geometry?.BoundingBox).Where(b => b != null))
                result = result == null ? box : result.Join(box);
            return result;
        }
    }
}
