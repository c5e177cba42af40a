// Stands in for Mapsui: what a tap hit (feature, layer, world position) and the touch event data.
using System;
using System.Collections.Generic;
using Mapsui.Geometries;
using Mapsui.Layers;
using Mapsui.Providers;

namespace Mapsui.UI
{
    public class MapInfo
    {
        /// <summary>Null when nothing was hit (and then Layer is null too).</summary>
        public IFeature Feature { get; set; }
        public ILayer Layer { get; set; }
        public Point WorldPosition { get; set; }
        public Point ScreenPosition { get; set; }

        /// <summary>The viewport's resolution when the position was read.</summary>
        public double Resolution { get; set; }
    }

    public class MapInfoEventArgs : EventArgs
    {
        public MapInfo MapInfo { get; set; }
        public int NumTaps { get; set; } = 1;
        public bool Handled { get; set; }
    }

    public class TouchedEventArgs : EventArgs
    {
        public TouchedEventArgs(List<Point> screenPoints)
        {
            ScreenPoints = screenPoints;
        }

        /// <summary>One point per finger, in screen units.</summary>
        public List<Point> ScreenPoints { get; }

        /// <summary>Set by a handler to keep the map from panning or treating the touch as a tap.</summary>
        public bool Handled { get; set; }
    }
}
