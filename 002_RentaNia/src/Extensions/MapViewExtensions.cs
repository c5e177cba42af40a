/*
 * Adds navigation helpers to a Mapsui MapView: an immediate zoom, center or rotation, and an
 * animated move that fits a bounding box. AnimatedNavigateTo works out a padded target resolution
 * and builds one animation entry that runs from the viewport's current center and resolution to
 * the box's centroid and that resolution. Each tick interpolates center and resolution through the
 * entry's easing and navigates there. The final step writes the end values directly into the
 * viewport, refreshes the map data and only then runs the optional callback.
 */
using System;
using RentaNia.Helpers.TiledFloorPlanHelpers;
using Mapsui;
using Mapsui.Geometries;
using Mapsui.UI.Forms;
using Mapsui.Utilities;

namespace RentaNia.Extensions
{
    public static class MapViewExtensions
    {
        private const double Margin = 0.5;

        public static void NavigateTo(this MapView map, double zoom, Point center)
        {
            // Zoom is applied before centering, so the center is set at the new resolution.
            map.Navigator.ZoomTo(zoom);
            map.Navigator.CenterOn(center);
        }

        public static void RotateTo(this MapView map, double rotation)
        {
            map.Navigator.RotateTo(rotation);
        }

        public static void AnimatedNavigateTo(this MapView map, BoundingBox extent, double minResolution,
            Action callback = null, long duration = 200)
        {
            // A null extent means there is nothing to fit, so no animation starts and the callback
            // never runs.
            if (extent == null)
            {
                return;
            }

            var resolution = DetermineResolutionForZoom(map, extent, minResolution);

            var animation = new Animation(duration);

            var dataChange = GetZoomAnimationEntry(map, resolution, extent, callback);
            animation.Entries.Add(dataChange);

            animation.Start();

        }

        private static double DetermineResolutionForZoom(MapView map, BoundingBox extent, double minResolution)
        {
            var resolution =
                ZoomHelper.DetermineResolution(extent.Width, extent.Height, map.Viewport.Width,
                    map.Viewport.Height);


            // Pads the fitted resolution by half so the box does not touch the viewport edges: a
            // fit of 10 becomes 15.
            resolution += resolution * Margin;

            if (resolution < minResolution)
            {
                return minResolution - Margin;
            }
            
            return resolution;
        }

        private static AnimationEntry GetZoomAnimationEntry(MapView map, double resolution, BoundingBox extent,
            Action callback)
        {
            // The entry starts from the live viewport values, so the animation begins where the
            // map currently is; the 0.0 and 0.75 bounds place the entry within the animation's
            // duration.
            return new AnimationEntry(
                new ZoomAnimationData
                {
                    Resolution = map.Viewport.Resolution,
                    Center = map.Viewport.Center
                },
                new ZoomAnimationData
                {
                    Resolution = resolution,
                    Center = extent.Centroid
                },
                0.0,
                0.75,
                Easing.SinInOut,
                (animationEntry, value) => AnimationZoomTick(map, animationEntry, value),
                (animationEntry) => AnimationZoomFinal(map, animationEntry, callback));
        }

        private static void AnimationZoomTick(MapView map, AnimationEntry entry, double value)
        {
            if (entry.Start is ZoomAnimationData start &&
                entry.End is ZoomAnimationData end)
            {
                // X, Y and resolution share one eased progress value, so center and zoom move in
                // step.
                double x = GetNextValue(value, start.Center.X, end.Center.X, entry.Easing);
                double y = GetNextValue(value, start.Center.Y, end.Center.Y, entry.Easing);

                double resolution = GetNextValue(value, start.Resolution, end.Resolution, entry.Easing);
                map.Navigator.NavigateTo(new Point(x, y), resolution);
            }
        }

        private static double GetNextValue(double value, double start, double end, Easing easing)
        {
            // Linear interpolation on the eased value: start 2, end 10 and an eased value of 0.5
            // give 6.
            return start + (end - start) * easing.Ease(value);
        }

        private static void AnimationZoomFinal(MapView map, AnimationEntry entry, Action callBack)
        {
            if (entry.End is ZoomAnimationData end)
            {
                // Sets the exact end state so the final view does not rest on the last tick's
                // interpolated values.
                if (map.Viewport is IViewport writableViewport)
                {
                    writableViewport.SetCenter(end.Center);
                    writableViewport.SetResolution(end.Resolution);
                    map.RefreshData();
                }

                // The callback runs even when the viewport is not writable, but only when the
                // entry's end data is zoom data.
                callBack?.Invoke();
            }
        }
    }
}
