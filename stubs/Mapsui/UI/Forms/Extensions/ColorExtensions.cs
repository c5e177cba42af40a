// Stands in for Mapsui (Mapsui.UI.Forms): conversions between Mapsui and Xamarin.Forms colours, and world points to positions.
using System;
using Mapsui.Geometries;
using Mapsui.Projection;

namespace Mapsui.UI.Forms.Extensions
{
    public static class ColorExtensions
    {
        public static Xamarin.Forms.Color ToForms(this Styles.Color color) =>
            Xamarin.Forms.Color.FromRgba(color.R, color.G, color.B, color.A);

        public static Styles.Color ToMapsui(this Xamarin.Forms.Color color) =>
            new Styles.Color(Channel(color.R), Channel(color.G), Channel(color.B), Channel(color.A));

        private static int Channel(double value) => (int)Math.Round(Math.Clamp(value, 0, 1) * 255);
    }

    public static class PointExtensions
    {
        /// <summary>The position of a web-mercator world point: Latitude from Y, Longitude from X.</summary>
        public static Position ToForms(this Point point)
        {
            var lonLat = SphericalMercator.ToLonLat(point.X, point.Y);
            return new Position(lonLat.Y, lonLat.X);
        }
    }
}
