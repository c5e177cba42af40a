// Stands in for Mapsui: the map's layers in drawing order (the last one is drawn on top).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Mapsui.Layers
{
    public class LayerCollection : IEnumerable<ILayer>
    {
        private readonly List<ILayer> layers = new List<ILayer>();

        internal event System.Action<ILayer> Added;

        public int Count
        {
            get { lock (layers) return layers.Count; }
        }

        public ILayer this[int index]
        {
            get { lock (layers) return layers[index]; }
        }

        public void Add(ILayer layer)
        {
            lock (layers) layers.Add(layer);
            Added?.Invoke(layer);
        }

        /// <summary>Enumerates a snapshot, so layers may be added while it runs.</summary>
        public IEnumerator<ILayer> GetEnumerator()
        {
            List<ILayer> snapshot;
            lock (layers) snapshot = layers.ToList();
            return snapshot.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
