/*
 * Groups map features into a cluster within a bounding box and derives its display data: a
 * category id, whether the cluster is mixed, a color and a center position. Each query reads the
 * shared Features list, and GetColor uses IsMixed to choose between a feature's own color and the
 * color passed in for mixed clusters.
 */
using System.Collections.Generic;
using System.Linq;
using Mapsui.Geometries;
using Mapsui.Providers;
using Mapsui.Styles;
using Mapsui.UI.Forms;
using Mapsui.UI.Forms.Extensions;

namespace RentaNia.Helpers.TiledFloorPlanHelpers
{
    public class Cluster
    {
        public BoundingBox Box { get; set; }
        public IList<IFeature> Features { get; set; }

        public long GetCategoryId()
        {
            var firstFeature = Features.FirstOrDefault();
            // An empty cluster gives category 0.
            var categoryId = firstFeature is null ? 0 : firstFeature["category"];
            return System.Convert.ToInt64(categoryId);
        }

        public bool IsMixed()
        {
            var firstItem = Features.FirstOrDefault(x => x.Fields.Contains("category"));

            var mixedIndicator = Features.Any(x => x.Fields.Contains("mixed") && System.Convert.ToBoolean(x["mixed"]));

            // Categories 3, 3 and 5 make the cluster mixed because 5 differs from the first item's
            // 3.
            var categoryIndicator = firstItem != null && Features.Any(x => (long)x["category"] != (long)firstItem["category"]);

            return mixedIndicator || categoryIndicator;
        }

        public string GetColor(string mixedClusterColor)
        {
            if (!IsMixed())
            {
                // The first feature carrying a color wins, and a cluster with none returns null.
                var firstItem = Features.FirstOrDefault(x => x.Fields.Contains("color"));

                var color = firstItem?["color"];

                return color?.ToString();
            }
            else
            {
                return mixedClusterColor;
            }
        }

        public Position CalculatePosition()
        {
            return Box.Centroid.ToForms();
        }
    }
}
