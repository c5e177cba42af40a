// Stands in for Mapsui: the resolution at which a world box fits a screen, and the data of a zoom animation.
using System;
using Mapsui.Geometries;

namespace Mapsui.Utilities
{
    public static class ZoomHelper
    {
        /// <summary>World units per screen unit so the whole box fits: the larger of the two axis ratios.</summary>
        public static double DetermineResolution(double worldWidth, double worldHeight, double screenWidth, double screenHeight) =>
            Math.Max(worldWidth / screenWidth, worldHeight / screenHeight);
    }

    public class ZoomAnimationData
    {
        public Point Center { get; set; }
        public double Resolution { get; set; }
    }
}
