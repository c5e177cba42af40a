// Stands in for Mapsui (Mapsui.UI.Forms): a latitude/longitude position and a polyline drawn through positions.
using System.Collections.ObjectModel;
using System.Linq;
using Mapsui.Geometries;
using Mapsui.Projection;
using Mapsui.Providers;
using Mapsui.Styles;
using Mapsui.UI.Forms.Extensions;

namespace Mapsui.UI.Forms
{
    public struct Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }

        /// <summary>Web-mercator world point: SphericalMercator.FromLonLat(Longitude, Latitude).</summary>
        public Point ToMapsui() => SphericalMercator.FromLonLat(Longitude, Latitude);
    }

    /// <summary>
    /// Its Feature holds a LineString through the positions (in world units) and a VectorStyle whose Line pen
    /// follows StrokeColor and StrokeWidth; the geometry is rebuilt whenever Positions change.
    /// </summary>
    public class Polyline
    {
        private readonly Pen pen = new Pen(Styles.Color.Black, 1);

        public Polyline()
        {
            Feature = new Feature { Geometry = new LineString() };
            Feature.Styles.Add(new VectorStyle { Line = pen });
            Positions.CollectionChanged += (sender, e) =>
                Feature.Geometry = new LineString(Positions.Select(p => p.ToMapsui()));
        }

        public ObservableCollection<Position> Positions { get; } = new ObservableCollection<Position>();

        public float StrokeWidth
        {
            get => (float)pen.Width;
            set => pen.Width = value;
        }

        public Xamarin.Forms.Color StrokeColor
        {
            get => pen.Color.ToForms();
            set => pen.Color = value.ToMapsui();
        }

        public Feature Feature { get; }
    }
}
