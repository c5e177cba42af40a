/*
 * Builds the Mapsui features and Forms polyline that draw floor-plan markers, marker labels and
 * clusters. Marker positions are converted from floor-plan coordinates through the floor plan
 * info, and each feature stores the marker, category and color under the public keys so code that
 * handles map taps can read them back. Marker icons are built from three stacked symbol styles: an
 * outer colored circle, a colored circle with a bold white outline and a small white square.
 * Clusters get a shadow circle offset from the position, a circle with a white outline, and a
 * fixed "1+" label rather than a count.
 */
using RentaNia.Helpers;
using RentaNia.Helpers.TiledFloorPlanHelpers;
using Mapsui.Providers;
using Mapsui.Styles;
using Mapsui.UI.Forms;
using Models.Helpers;
using static Mapsui.UI.Forms.Extensions.ColorExtensions;

namespace RentaNia.Helpers.TiledFloorPlanHelpers
{
    public class FeatureHelper
    {
        /// <summary>
        /// Keys into each feature's attribute table; readers must use the same constants that are
        /// written here.
        /// </summary>
        public const string MarkerCategoryKey = "category";
        public const string MarkerColorKey = "color";
        public const string MarkerKey = "marker";
        public const string MixedKey = "mixed";
        public const string ClusterBoundingBoxKey = "clusterBoundingBox";
        private const string LabelBackgroundColorHex = "#f2f2f2";
        private const double MarkerBigCircleScale = 0.75;
        private const double MarkerMiddleCircleScale = 0.65;
        private const double MarkerRectangleScale = 0.125;
        private const double ClusterCircleScale = 0.6;
        private const string DefaultClusterTitle = "1+";
        private const int BigLabelFontSize = 14;
        private const int SmallLabelFontSize = 10;

        /// <summary>
        /// The label style is added before the icon styles, so it is drawn beneath them and shifted
        /// 24 units up so it sits above the icon.
        /// </summary>
        public static Feature GetLabel(Marker marker, FloorPlanInfo floorPlanInfo, bool isLineVisible)
        {
            var feature = new Feature
            {
                Geometry = CoordinateConvertorHelper.GetPosition(isLineVisible ? marker.GetEnd() : marker.GetStart(), floorPlanInfo)
                    .ToMapsui()
            };

            feature[MarkerKey] = marker;
            feature[MarkerCategoryKey] = marker.CategoryId;
            feature[MarkerColorKey] = marker.Color;
            var label = StyleHelper.GetLabelStyle(ColorHelper.GetBrush(LabelBackgroundColorHex), marker.Title,
                BigLabelFontSize, Color.Black,
                new Offset(0, -24, false));
            feature.Styles.Add(label);
            AddMarkerIconStyles(marker, feature);
            return feature;
        }

        /// <summary>
        /// Same position rule and icon as GetLabel, but without a text label and only with the
        /// marker key stored.
        /// </summary>
        public static Feature GetPin(Marker marker, FloorPlanInfo floorPlanInfo, bool isLineVisible)
        {
            var feature = new Feature
            {
                Geometry = CoordinateConvertorHelper.GetPosition(isLineVisible ? marker.GetEnd() : marker.GetStart(), floorPlanInfo)
                    .ToMapsui()
            };

            feature[MarkerKey] = marker;
            AddMarkerIconStyles(marker, feature);
            return feature;
        }

        /// <summary>
        /// A two-point line from the marker's start to its end in the marker's color, used with the
        /// end-positioned pin or label.
        /// </summary>
        public static Polyline GetLine(Marker marker, FloorPlanInfo floorPlanInfo)
        {
            var polyline = new Polyline();
            polyline.StrokeWidth = 2f;
            polyline.StrokeColor = ColorHelper.GetColorFromHex(marker.Color).ToForms();
            polyline.Positions.Add(CoordinateConvertorHelper.GetPosition(marker.GetStart(), floorPlanInfo));
            polyline.Positions.Add(CoordinateConvertorHelper.GetPosition(marker.GetEnd(), floorPlanInfo));
            return polyline;
        }

        public static Feature GetCluster(Cluster cluster, string mixedColor)
        {
            var feature = new Feature
            {
                Geometry = cluster.CalculatePosition().ToMapsui()
            };
            // The mixed color is passed in so a cluster that combines several categories gets one
            // shared color; the cluster's own color and category are stored on the feature.
            var color = cluster.GetColor(mixedColor);
            feature[MixedKey] = cluster.IsMixed();
            feature[MarkerCategoryKey] = cluster.GetCategoryId();
            feature[MarkerColorKey] = color;
            // The cluster's box is stored so a tap handler can later zoom to it.
            feature[ClusterBoundingBoxKey] = cluster.Box;
            var brush = ColorHelper.GetBrush(color);

            // Drawn first with no outline and offset by 9,9, so it shows as a shadow behind the
            // outlined circle.
            feature.Styles.Add(StyleHelper.GetSymbolStyle(ClusterCircleScale, brush, ColorHelper.TransparentPen,
                SymbolType.Ellipse, new Offset(9, 9, false)));

            feature.Styles.Add(StyleHelper.GetSymbolStyle(ClusterCircleScale, brush, ColorHelper.WhitePen,
                SymbolType.Ellipse, null));

            var label = StyleHelper.GetLabelStyle(ColorHelper.TransparentBrush, DefaultClusterTitle, SmallLabelFontSize,
                Color.White);

            feature.Styles.Add(label);
            return feature;
        }

        //Methods
        private static void AddMarkerIconStyles(Marker marker, Feature feature)
        {
            // Styles are drawn in the order they are added: the outer circle, then the
            // white-outlined circle, then the white square in the middle.
            var brush = ColorHelper.GetBrush(marker.Color);
            feature.Styles.Add(StyleHelper.GetSymbolStyle(MarkerBigCircleScale, brush, ColorHelper.TransparentPen,
                SymbolType.Ellipse,
                null));
            feature.Styles.Add(StyleHelper.GetSymbolStyle(MarkerMiddleCircleScale, brush, ColorHelper.WhitePenBold,
                SymbolType.Ellipse, null));
            feature.Styles.Add(StyleHelper.GetSymbolStyle(MarkerRectangleScale, ColorHelper.WhiteBrush,
                ColorHelper.TransparentPen,
                SymbolType.Rectangle, null));
        }
    }
}
