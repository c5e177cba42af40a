/*
 * Creates the map layers the floor plan uses and works out the resolution at which a box fills the
 * screen. VertexOnlyLayer wraps another layer: it shares its envelope, relays its DataChanged
 * events and returns one point feature for each main vertex of each non-point geometry the wrapped
 * layer has in view. Its default symbol style has a scale of zero.
 */
using System;
using RentaNia.Extensions;
using Mapsui;
using Mapsui.Fetcher;
using Mapsui.Geometries;
using Mapsui.Layers;
using Mapsui.Styles;
using Mapsui.UI;

namespace RentaNia.Helpers.TiledFloorPlanHelpers
{
    public class LayerHelper
    {
        private const string VertexLayerName = "VertexLayer";

        public static Layer CreateLayer(string layerName, bool isMapInfo)
        {
            return new Layer { Style = null, Name = layerName, IsMapInfoLayer = isMapInfo };
        }

        public static WritableLayer CreateWritableLayer(string layerName)
        {
            // Writable layers are always created as map-info layers, so their features can be
            // hit-tested.
            return new WritableLayer { Style = null, Name = layerName, IsMapInfoLayer = true };
        }


        public static VertexOnlyLayer CreateVertexOnlyLayer(WritableLayer writableLayer)
        {
            return new VertexOnlyLayer(writableLayer)
            {
                Name = VertexLayerName
            };
        }

        public static double CalculateResolutionAtWhichMapFitsViewport(double screenWidth, double screenHeight,
            BoundingBox mapEnvelope)
        {
            // Takes the larger of the two axis ratios so the whole envelope fits: a 1000 by 500
            // envelope on a 500 by 500 screen gives max(2, 1) = 2.
            return Math.Max(mapEnvelope.Width / screenWidth, mapEnvelope.Height / screenHeight);
        }
    }

    public class VertexOnlyLayer : BaseLayer
    {
        private readonly ILayer source;

        public VertexOnlyLayer(ILayer source)
        {
            this.source = source;
            // Forwards the wrapped layer's changes, so this layer redraws whenever the wrapped
            // layer does.
            this.source.DataChanged += (object sender, DataChangedEventArgs args) => {
                this.OnDataChanged(args);
                return;
            };
            this.Style = new SymbolStyle();
            var style = (SymbolStyle)this.Style;
            style.SymbolScale = 0.0;
            this.Style = style;
        }

        public override BoundingBox Envelope
        {
            get
            {
                return source.Envelope;
            }
        }

        public override System.Collections.Generic.IEnumerable<Mapsui.Providers.IFeature> GetFeaturesInView(BoundingBox box, double resolution)
        {
            // The wrapped layer's features are copied to a list before iterating.
            System.Collections.Generic.List<Mapsui.Providers.IFeature> features = System.Linq.Enumerable.ToList<Mapsui.Providers.IFeature>(source.GetFeaturesInView(box, resolution));
            foreach (Mapsui.Providers.IFeature feature in features)
            {
                // Points and multipoints are skipped, since their vertices are the geometry
                // itself; lines and polygons yield one new feature per main vertex.
                if (!(feature.Geometry is Point) && !(feature.Geometry is MultiPoint))
                {
                    foreach (Point vertex in feature.Geometry.MainVertices())
                    {
                        yield return new Mapsui.Providers.Feature()
                        {
                            Geometry = vertex

                        };
                    }
                }
            }
        }

        public override void RefreshData(BoundingBox extent, double resolution, bool majorChange)
        {
            // Signals a change without fetching anything; the data always comes live from the
            // wrapped layer.
            OnDataChanged(new Mapsui.Fetcher.DataChangedEventArgs());
        }
        private void OnSourceDataChanged(object sender, Mapsui.Fetcher.DataChangedEventArgs e)
        {
            OnDataChanged(e);
        }
    }
}
