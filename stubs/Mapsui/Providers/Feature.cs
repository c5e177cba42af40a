// Stands in for Mapsui: a feature (geometry, styles, named fields) and a plain list of them.
using System.Collections.Generic;
using Mapsui.Geometries;
using Mapsui.Styles;

namespace Mapsui.Providers
{
    public interface IFeature
    {
        IGeometry Geometry { get; set; }
        ICollection<IStyle> Styles { get; }

        /// <summary>Drawing caches per style; cleared when the geometry moves.</summary>
        IDictionary<IStyle, object> RenderedGeometry { get; }

        /// <summary>A field's value, or null for a field never set.</summary>
        object this[string key] { get; set; }

        IEnumerable<string> Fields { get; }
    }

    public class Feature : IFeature
    {
        private readonly Dictionary<string, object> fields = new Dictionary<string, object>();
        private IGeometry geometry;

        public IGeometry Geometry
        {
            get => geometry;
            set
            {
                geometry = value;
                RenderedGeometry.Clear();
            }
        }

        public ICollection<IStyle> Styles { get; } = new List<IStyle>();
        public IDictionary<IStyle, object> RenderedGeometry { get; } = new Dictionary<IStyle, object>();

        public object this[string key]
        {
            get => fields.TryGetValue(key, out var value) ? value : null;
            set => fields[key] = value;
        }

        public IEnumerable<string> Fields => fields.Keys;
    }

    public class Features : List<IFeature>
    {
        public Features()
        {
        }

        public Features(IEnumerable<IFeature> features) : base(features)
        {
        }
    }
}
