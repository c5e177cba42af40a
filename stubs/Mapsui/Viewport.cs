// Stands in for Mapsui: the viewport (what part of the world the screen shows) and its world/screen math.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Mapsui.Geometries;

namespace Mapsui
{
    public interface IReadOnlyViewport
    {
        /// <summary>World point at the middle of the screen.</summary>
        ReadOnlyPoint Center { get; }

        /// <summary>World units per screen unit.</summary>
        double Resolution { get; }

        /// <summary>Degrees, 0 to 360: the map is drawn turned clockwise by this angle about the screen centre.</summary>
        double Rotation { get; }

        double Width { get; }
        double Height { get; }

        /// <summary>World box around the whole screen (around its four corners when rotated).</summary>
        BoundingBox Extent { get; }

        bool IsRotated { get; }

        Point WorldToScreen(Point worldPosition);
        Point WorldToScreen(double worldX, double worldY);
        Point ScreenToWorld(Point screenPosition);
        Point ScreenToWorld(double screenX, double screenY);

        /// <summary>PropertyName is "Center", "Resolution", "Rotation" or "SetSize".</summary>
        event PropertyChangedEventHandler ViewportChanged;
    }

    public interface IViewport : IReadOnlyViewport
    {
        void SetCenter(double x, double y);
        void SetCenter(ReadOnlyPoint center);
        void SetResolution(double resolution);
        void SetRotation(double rotation);
        void SetSize(double width, double height);
    }

    public interface IViewportLimiter
    {
        /// <summary>Brings the viewport's resolution and centre within the limits.</summary>
        void Limit(IViewport viewport, IReadOnlyList<double> mapResolutions, BoundingBox mapEnvelope);
    }

    /// <summary>
    /// Screen units: origin at the top-left corner, x to the right, y DOWN. World units: y UP.
    /// Unrotated, screen (Width/2, Height/2) is Center and one screen unit is Resolution world units:
    /// worldX = Center.X + (screenX - Width/2) * Resolution, worldY = Center.Y - (screenY - Height/2) * Resolution.
    /// Rotated by R degrees, the unrotated screen picture is turned clockwise by R about the screen centre.
    /// Every change raises ViewportChanged, even when the value stays the same.
    /// </summary>
    public class Viewport : IViewport
    {
        private ReadOnlyPoint center = new ReadOnlyPoint(0, 0);

        public ReadOnlyPoint Center => center;
        public double Resolution { get; private set; }
        public double Rotation { get; private set; }
        public double Width { get; private set; }
        public double Height { get; private set; }
        public bool IsRotated => Rotation % 360 != 0;

        public BoundingBox Extent
        {
            get
            {
                var corners = new[] { ScreenToWorld(0, 0), ScreenToWorld(Width, 0), ScreenToWorld(0, Height), ScreenToWorld(Width, Height) };
                return LineString.Box(corners);
            }
        }

        public event PropertyChangedEventHandler ViewportChanged;

        public void SetCenter(double x, double y)
        {
            center = new ReadOnlyPoint(x, y);
            OnViewportChanged("Center");
        }

        public void SetCenter(ReadOnlyPoint point) => SetCenter(point.X, point.Y);

        public void SetResolution(double resolution)
        {
            Resolution = resolution;
            OnViewportChanged("Resolution");
        }

        /// <summary>Any angle is kept as its equivalent from 0 (included) to 360 (excluded): -90 becomes 270.</summary>
        public void SetRotation(double rotation)
        {
            rotation %= 360;
            Rotation = rotation < 0 ? rotation + 360 : rotation;
            OnViewportChanged("Rotation");
        }

        public void SetSize(double width, double height)
        {
            Width = width;
            Height = height;
            OnViewportChanged("SetSize");
        }

        public Point WorldToScreen(Point worldPosition) => WorldToScreen(worldPosition.X, worldPosition.Y);

        public Point WorldToScreen(double worldX, double worldY)
        {
            // Unrotated screen offset from the screen centre (y down), then turned clockwise by Rotation.
            var x = (worldX - center.X) / Resolution;
            var y = (center.Y - worldY) / Resolution;
            var (sin, cos) = SinCos();
            return new Point(Width / 2 + x * cos - y * sin, Height / 2 + x * sin + y * cos);
        }

        public Point ScreenToWorld(Point screenPosition) => ScreenToWorld(screenPosition.X, screenPosition.Y);

        public Point ScreenToWorld(double screenX, double screenY)
        {
            // Offset from the screen centre turned back (counter-clockwise) by Rotation, then scaled and flipped.
            var dx = screenX - Width / 2;
            var dy = screenY - Height / 2;
            var (sin, cos) = SinCos();
            var x = dx * cos + dy * sin;
            var y = -dx * sin + dy * cos;
            return new Point(center.X + x * Resolution, center.Y - y * Resolution);
        }

        private (double, double) SinCos()
        {
            if (!IsRotated) return (0, 1);
            var radians = Rotation * Math.PI / 180;
            return (Math.Sin(radians), Math.Cos(radians));
        }

        private void OnViewportChanged(string propertyName) =>
            ViewportChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// The MapView's viewport: each change goes to the plain viewport and is then passed through the
    /// map's Limiter, so the limiter's own corrections land before the caller reads the values back.
    /// ViewportChanged is raised for every step, with this object as sender.
    /// </summary>
    internal sealed class LimitedViewport : IViewport
    {
        private readonly Viewport viewport = new Viewport();
        private readonly Func<Map> map;

        public LimitedViewport(Func<Map> map)
        {
            this.map = map;
            viewport.ViewportChanged += (sender, e) => ViewportChanged?.Invoke(this, e);
        }

        public ReadOnlyPoint Center => viewport.Center;
        public double Resolution => viewport.Resolution;
        public double Rotation => viewport.Rotation;
        public double Width => viewport.Width;
        public double Height => viewport.Height;
        public BoundingBox Extent => viewport.Extent;
        public bool IsRotated => viewport.IsRotated;

        public event PropertyChangedEventHandler ViewportChanged;

        public Point WorldToScreen(Point worldPosition) => viewport.WorldToScreen(worldPosition);
        public Point WorldToScreen(double worldX, double worldY) => viewport.WorldToScreen(worldX, worldY);
        public Point ScreenToWorld(Point screenPosition) => viewport.ScreenToWorld(screenPosition);
        public Point ScreenToWorld(double screenX, double screenY) => viewport.ScreenToWorld(screenX, screenY);

        public void SetCenter(double x, double y) => Change(v => v.SetCenter(x, y));
        public void SetCenter(ReadOnlyPoint center) => Change(v => v.SetCenter(center));
        public void SetResolution(double resolution) => Change(v => v.SetResolution(resolution));
        public void SetRotation(double rotation) => Change(v => v.SetRotation(rotation));
        public void SetSize(double width, double height) => Change(v => v.SetSize(width, height));

        /// <summary>Applies one or more changes, then the limiter once.</summary>
        public void Change(Action<Viewport> change)
        {
            change(viewport);
            var current = map();
            current?.Limiter?.Limit(viewport, current.Resolutions, current.Envelope);
        }
    }
}
