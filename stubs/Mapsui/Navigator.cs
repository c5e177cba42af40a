// Stands in for Mapsui: moves the MapView's viewport (centre, resolution, rotation) from code, within the limiter.
using Mapsui.Geometries;

namespace Mapsui
{
    public class Navigator
    {
        private readonly LimitedViewport viewport;
        private readonly System.Func<Map> map;

        internal Navigator(LimitedViewport viewport, System.Func<Map> map)
        {
            this.viewport = viewport;
            this.map = map;
        }

        /// <summary>Sets centre and resolution together, then limits once.</summary>
        public void NavigateTo(Point center, double resolution) =>
            viewport.Change(v =>
            {
                v.SetCenter(center.X, center.Y);
                v.SetResolution(resolution);
            });

        /// <summary>Resolution in world units per screen unit; the centre stays.</summary>
        public void ZoomTo(double resolution) => viewport.SetResolution(resolution);

        public void CenterOn(Point center) => viewport.SetCenter(center.X, center.Y);

        /// <summary>Does nothing while Map.RotationLock is set.</summary>
        public void RotateTo(double rotation)
        {
            if (map()?.RotationLock == true) return;
            viewport.SetRotation(rotation);
        }
    }
}
