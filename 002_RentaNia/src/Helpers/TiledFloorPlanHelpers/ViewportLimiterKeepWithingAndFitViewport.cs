/*
 * Keeps a Mapsui viewport within zoom and pan limits. Limit first clamps the resolution between a
 * maximum, where the whole pan area fits the screen, and a minimum of half the finest map
 * resolution, and then moves the center. The zoom limits come from ZoomLimits when they are set,
 * for example by SetExtremes, and are otherwise worked out on each call; pan limits fall back to
 * the map envelope. An unrotated viewport is moved one axis at a time so it stays inside the
 * limits, or so the limits stay inside it when it is larger. A rotated viewport only has its
 * center clamped to the box.
 */
using System.Collections.Generic;
using System.Linq;
using Mapsui;
using Mapsui.Geometries;
using Mapsui.UI;

namespace RentaNia.Helpers.TiledFloorPlanHelpers
{
    public class ViewportLimiterKeepWithingAndFitViewport : IViewportLimiter
    {
        public const double Epsilon = 1.11022302462516E-16;

        public BoundingBox PanLimits { get; set; } 

        public MinMax ZoomLimits { get; set; }

        public void Limit(IViewport viewport, IReadOnlyList<double> mapResolutions, BoundingBox mapEnvelope)
        {
            // Resolution is clamped before the extent, because the viewport's extent used in
            // LimitExtent depends on the resolution.
            viewport.SetResolution(LimitResolution(viewport.Resolution, viewport.Width, viewport.Height, mapResolutions, mapEnvelope));

            LimitExtent(viewport, mapEnvelope);
        }

        public double LimitResolution(double resolution, double screenWidth, double screenHeight, IReadOnlyList<double> mapResolutions, BoundingBox mapEnvelope)
        {
            var panLimits = PanLimits ?? mapEnvelope;
            var extremes = ZoomLimits ?? GetExtremes(mapResolutions, screenWidth, screenHeight, panLimits);
            // Without zoom limits and without map resolutions, the resolution passes through
            // unchanged.
            if (extremes == null) return resolution;

            if (extremes.Max < resolution) return extremes.Max;
            if (extremes.Min > resolution) return extremes.Min;

            return resolution;
        }
        
        public void LimitExtent(IViewport viewport, BoundingBox mapEnvelope)
        {
            var panLimits = PanLimits ?? mapEnvelope;
            // Without pan limits or a map envelope, the center is left as it is.
            if (panLimits == null) return;

            var center = IsViewportRotated(viewport)
                ? GetCenterForRotatedViewport(viewport, panLimits)
                : GetCenterForViewport(viewport, panLimits);

            viewport.SetCenter(center);
        }

        public void SetExtremes(IReadOnlyList<double> resolutions, double screenWidth, double screenHeight, BoundingBox mapEnvelope)
        {
            ZoomLimits = GetExtremes(resolutions, screenWidth, screenHeight, mapEnvelope);
        }

        private MinMax GetExtremes(IReadOnlyList<double> resolutions, double screenWidth, double screenHeight, BoundingBox mapEnvelope)
        {
            if (resolutions == null || resolutions.Count == 0) return null;
            // Sorts descending so the last item is the finest resolution.
            resolutions = resolutions.OrderByDescending(r => r).ToList();
            var max = LayerHelper.CalculateResolutionAtWhichMapFitsViewport(screenWidth, screenHeight, mapEnvelope);
            // Allows zooming to twice the detail of the finest map level: a finest resolution of
            // 0.5 gives a minimum of 0.25.
            var min = resolutions[resolutions.Count - 1] * 0.5;
            return new MinMax(max, min);
        }

        private double LimitAxis(double value, double viewPortSize, double mapMaxSize, double viewportMin,
            double viewportMax, double mapMin, double mapMax)
        {
            // When the viewport fits inside the map on this axis, it is moved back inside:
            // viewport 100 wide at -20..80 on a map at 0..200 moves right by 20.
            if (viewPortSize <= mapMaxSize)
            {
                if (viewportMin < mapMin)
                {
                    value += mapMin - viewportMin;
                }
                else if (viewportMax > mapMax)
                {
                    value += mapMax - viewportMax;
                }
            }
            else
            {
                // When the viewport is larger, it is moved so the map stays inside it: viewport
                // 300 wide at 10..310 on a map at 0..200 moves left by 10.
                if (viewportMin > mapMin)
                {
                    value += mapMin - viewportMin;
                }
                else if (viewportMax < mapMax)
                {
                    value += mapMax - viewportMax;
                }
            }

            return value;
        }

        private bool IsViewportRotated(IReadOnlyViewport viewport)
        {
            var rotation = viewport.Rotation;

            // Exact multiples of 90 degrees, within Epsilon, count as unrotated, as do NaN and
            // values outside 0 to 360; any other angle counts as rotated.
            return !double.IsNaN(rotation) && (InRotationLimits(rotation, 0, 90) || InRotationLimits(rotation, 90, 180) || InRotationLimits(rotation, 180, 270) || InRotationLimits(rotation, 270, 360));
        }

        private bool InRotationLimits(double rotation, double start, double end)
        {
            return rotation > start + Epsilon && rotation < end - Epsilon;
        }

        /// <summary>
        /// A rotated extent is no longer axis-aligned, so only the center point is clamped to the
        /// box, not the edges.
        /// </summary>
        private ReadOnlyPoint GetCenterForRotatedViewport(IReadOnlyViewport viewport, BoundingBox maxExtent)
        {
            var currentCenter = viewport.Center;
            var x = currentCenter.X;
            var y = currentCenter.Y;

            if (currentCenter.X < maxExtent.Left)
                x = maxExtent.Left;
            if (currentCenter.X > maxExtent.Right)
                x = maxExtent.Right;

            if (currentCenter.Y > maxExtent.Top)
                y = maxExtent.Top;
            if (currentCenter.Y < maxExtent.Bottom)
                y = maxExtent.Bottom;

            return new ReadOnlyPoint(x, y);
        }

        private ReadOnlyPoint GetCenterForViewport(IReadOnlyViewport viewport, BoundingBox maxExtent)
        {
            var x = LimitAxis(viewport.Center.X, viewport.Extent.Width, maxExtent.Width, viewport.Extent.Left,
                viewport.Extent.Right, maxExtent.Left, maxExtent.Right);
            var y = LimitAxis(viewport.Center.Y, viewport.Extent.Height, maxExtent.Height, viewport.Extent.Bottom,
                viewport.Extent.Top, maxExtent.Bottom, maxExtent.Top);
            return new ReadOnlyPoint(x, y);
        }
    }
}
