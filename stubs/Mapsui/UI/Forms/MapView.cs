// Stands in for Mapsui (Mapsui.UI.Forms): the map as a plain Xamarin.Forms view (nothing is drawn) with real viewport math, hit testing and touch handling.
using System;
using System.Collections.Generic;
using System.Linq;
using Mapsui.Fetcher;
using Mapsui.Geometries;
using Mapsui.Layers;
using Mapsui.Providers;
using Mapsui.Styles;
using Mapsui.UI.Objects;
using Mapsui.Utilities;
using Xamarin.Forms;
using Point = Mapsui.Geometries.Point;

namespace Mapsui.UI.Forms
{
    /// <summary>
    /// The viewport takes the view's size in Forms units when the view is laid out. Once it has a size and
    /// the map has an envelope, the viewport is fitted to that envelope and ViewportInitialized is raised.
    /// Every later viewport change refreshes the map's data (tiles) for the new extent. Touches come in
    /// through the Simulate* methods, in screen units.
    /// </summary>
    public class MapView : View
    {
        /// <summary>Screen units a finger may move and still make a tap.</summary>
        public const double TouchSlop = 8;

        /// <summary>A touch held longer than this (ms) is no tap.</summary>
        public const int TapMilliseconds = 500;

        public static readonly BindableProperty MapProperty = BindableProperty.Create(nameof(Map), typeof(Map), typeof(MapView),
            propertyChanged: (b, o, n) => ((MapView)b).OnMapChanged((Map)o, (Map)n));

        public static readonly BindableProperty MyLocationEnabledProperty = BindableProperty.Create(nameof(MyLocationEnabled),
            typeof(bool), typeof(MapView), false, propertyChanged: (b, o, n) => ((MapView)b).MyLocationLayer.Enabled = (bool)n);

        public static readonly BindableProperty MyLocationFollowProperty = BindableProperty.Create(nameof(MyLocationFollow),
            typeof(bool), typeof(MapView), false);

        public static readonly BindableProperty IsMyLocationButtonVisibleProperty = BindableProperty.Create(
            nameof(IsMyLocationButtonVisible), typeof(bool), typeof(MapView), true);

        public static readonly BindableProperty IsNorthingButtonVisibleProperty = BindableProperty.Create(
            nameof(IsNorthingButtonVisible), typeof(bool), typeof(MapView), true);

        public static readonly BindableProperty IsZoomButtonVisibleProperty = BindableProperty.Create(
            nameof(IsZoomButtonVisible), typeof(bool), typeof(MapView), true);

        public static readonly BindableProperty RotationLockProperty = BindableProperty.Create(nameof(RotationLock),
            typeof(bool), typeof(MapView), false, propertyChanged: (b, o, n) =>
            {
                var map = ((MapView)b).Map;
                if (map != null) map.RotationLock = (bool)n;
            });

        private readonly LimitedViewport viewport;
        private bool initialized;
        private Point touchStart;
        private Point lastTouch;
        private DateTime touchStartTime;
        private bool touchMoved;

        public MapView()
        {
            viewport = new LimitedViewport(() => Map);
            Navigator = new Navigator(viewport, () => Map);
            viewport.ViewportChanged += (sender, e) =>
            {
                if (initialized) RefreshData();
            };
        }

        public Map Map
        {
            get => (Map)GetValue(MapProperty);
            set => SetValue(MapProperty, value);
        }

        public bool MyLocationEnabled
        {
            get => (bool)GetValue(MyLocationEnabledProperty);
            set => SetValue(MyLocationEnabledProperty, value);
        }

        public bool MyLocationFollow
        {
            get => (bool)GetValue(MyLocationFollowProperty);
            set => SetValue(MyLocationFollowProperty, value);
        }

        public bool IsMyLocationButtonVisible
        {
            get => (bool)GetValue(IsMyLocationButtonVisibleProperty);
            set => SetValue(IsMyLocationButtonVisibleProperty, value);
        }

        public bool IsNorthingButtonVisible
        {
            get => (bool)GetValue(IsNorthingButtonVisibleProperty);
            set => SetValue(IsNorthingButtonVisibleProperty, value);
        }

        public bool IsZoomButtonVisible
        {
            get => (bool)GetValue(IsZoomButtonVisibleProperty);
            set => SetValue(IsZoomButtonVisibleProperty, value);
        }

        /// <summary>Copied to Map.RotationLock, now and whenever either the value or the map changes.</summary>
        public bool RotationLock
        {
            get => (bool)GetValue(RotationLockProperty);
            set => SetValue(RotationLockProperty, value);
        }

        /// <summary>Read-only view of the viewport; the object also implements IViewport (changes go through the limiter).</summary>
        public IReadOnlyViewport Viewport => viewport;

        public Navigator Navigator { get; }

        public MyLocationLayer MyLocationLayer { get; } = new MyLocationLayer();

        /// <summary>Raised for every tap, with MapInfo.Feature and Layer null when nothing was hit.</summary>
        public event EventHandler<MapInfoEventArgs> Info;

        public event EventHandler ViewportInitialized;
        public event EventHandler<TouchedEventArgs> TouchStarted;
        public event EventHandler<TouchedEventArgs> TouchMove;
        public event EventHandler<TouchedEventArgs> TouchEnded;

        /// <summary>Has every enabled layer fetch its data (tiles) for the current extent and resolution.</summary>
        public void RefreshData()
        {
            if (Map == null || viewport.Width <= 0 || viewport.Height <= 0 || !(viewport.Resolution > 0)) return;
            Map.RefreshData(viewport.Extent, viewport.Resolution, true);
        }

        /// <summary>Nothing is drawn here, so there is nothing to redraw.</summary>
        public void RefreshGraphics()
        {
        }

        /// <summary>
        /// The topmost feature under the screen point: map-info layers visible at the current resolution are
        /// tried from the top (last added) down, and within a layer the features from the last drawn back.
        /// A point with SymbolStyles is hit inside any of its symbols (ellipse, or square for other types,
        /// 32 screen units across times SymbolScale, moved by SymbolOffset) grown by margin screen units;
        /// any other geometry is hit within margin screen units of it.
        /// </summary>
        public MapInfo GetMapInfo(Point screenPosition, int margin = 0)
        {
            var resolution = viewport.Resolution;
            var info = new MapInfo
            {
                ScreenPosition = screenPosition.Clone(),
                WorldPosition = viewport.ScreenToWorld(screenPosition),
                Resolution = resolution
            };
            var map = Map;
            if (map == null) return info;

            var box = viewport.Extent.Grow((margin + 2 * SymbolStyle.DefaultWidth) * resolution);
            foreach (var layer in map.Layers.Reverse())
            {
                if (!layer.Enabled || !layer.IsMapInfoLayer || resolution < layer.MinVisible || resolution > layer.MaxVisible)
                    continue;
                var features = layer.GetFeaturesInView(box, resolution)?.ToList() ?? new List<IFeature>();
                for (var i = features.Count - 1; i >= 0; i--)
                {
                    if (!IsHit(features[i], layer.Style, screenPosition, info.WorldPosition, resolution, margin)) continue;
                    info.Feature = features[i];
                    info.Layer = layer;
                    return info;
                }
            }

            return info;
        }

        /// <summary>One finger (or more) goes down.</summary>
        public void SimulateTouchStarted(params Point[] screenPoints)
        {
            var args = new TouchedEventArgs(screenPoints.ToList());
            TouchStarted?.Invoke(this, args);
            var single = screenPoints.Length == 1 && !args.Handled;
            touchStart = single ? screenPoints[0].Clone() : null;
            lastTouch = touchStart;
            touchStartTime = DateTime.UtcNow;
            touchMoved = !single;
        }

        /// <summary>The fingers move; one finger pans the map unless Map.PanLock or a handler set Handled.</summary>
        public void SimulateTouchMove(params Point[] screenPoints)
        {
            var args = new TouchedEventArgs(screenPoints.ToList());
            TouchMove?.Invoke(this, args);
            if (screenPoints.Length != 1)
            {
                touchMoved = true;
                return;
            }

            var point = screenPoints[0];
            if (touchStart != null && touchStart.Distance(point) > TouchSlop) touchMoved = true;
            if (!args.Handled && lastTouch != null && Map != null && !Map.PanLock)
            {
                var from = viewport.ScreenToWorld(lastTouch);
                var to = viewport.ScreenToWorld(point);
                viewport.SetCenter(viewport.Center.X + from.X - to.X, viewport.Center.Y + from.Y - to.Y);
            }

            lastTouch = point.Clone();
        }

        /// <summary>The fingers lift; a short touch that stayed within TouchSlop raises Info as a tap.</summary>
        public void SimulateTouchEnded(params Point[] screenPoints)
        {
            var args = new TouchedEventArgs(screenPoints.ToList());
            TouchEnded?.Invoke(this, args);
            var tap = !args.Handled && touchStart != null && !touchMoved
                      && (DateTime.UtcNow - touchStartTime).TotalMilliseconds <= TapMilliseconds;
            var at = touchStart;
            touchStart = lastTouch = null;
            if (tap) Info?.Invoke(this, new MapInfoEventArgs { MapInfo = GetMapInfo(at) });
        }

        /// <summary>A finger goes down and lifts at once at the screen point.</summary>
        public void SimulateTap(Point screenPoint)
        {
            SimulateTouchStarted(screenPoint);
            SimulateTouchEnded(screenPoint);
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (width > 0 && height > 0 && (width != viewport.Width || height != viewport.Height))
                viewport.SetSize(width, height);
            TryInitializeViewport();
        }

        private void OnMapChanged(Map oldMap, Map newMap)
        {
            if (oldMap != null) oldMap.DataChanged -= OnMapDataChanged;
            if (newMap != null)
            {
                newMap.DataChanged += OnMapDataChanged;
                newMap.RotationLock = RotationLock;
            }

            TryInitializeViewport();
        }

        private void OnMapDataChanged(object sender, DataChangedEventArgs e) => TryInitializeViewport();

        private void TryInitializeViewport()
        {
            var map = Map;
            if (initialized || map == null || viewport.Width <= 0 || viewport.Height <= 0) return;
            var envelope = map.Envelope;
            if (envelope == null) return;

            var resolution = ZoomHelper.DetermineResolution(envelope.Width, envelope.Height, viewport.Width, viewport.Height);
            if (!(resolution > 0) || double.IsInfinity(resolution)) resolution = viewport.Resolution > 0 ? viewport.Resolution : 1;
            initialized = true;
            viewport.Change(v =>
            {
                v.SetCenter(envelope.Centroid.X, envelope.Centroid.Y);
                v.SetResolution(resolution);
            });
            ViewportInitialized?.Invoke(this, EventArgs.Empty);
        }

        private bool IsHit(IFeature feature, IStyle layerStyle, Point screen, Point world, double resolution, int margin)
        {
            var geometry = feature.Geometry;
            if (geometry == null) return false;
            if (!(geometry is Point point)) return geometry.Distance(world) <= margin * resolution;

            var styles = feature.Styles.Count > 0 ? feature.Styles : layerStyle != null ? new[] { layerStyle } : Array.Empty<IStyle>();
            var symbols = styles.OfType<SymbolStyle>()
                .Where(s => s.Enabled && resolution >= s.MinVisible && resolution <= s.MaxVisible).ToList();
            if (symbols.Count == 0) return point.Distance(world) <= margin * resolution;

            var at = viewport.WorldToScreen(point);
            foreach (var symbol in symbols)
            {
                var size = SymbolStyle.DefaultWidth * symbol.SymbolScale;
                var offset = symbol.SymbolOffset ?? new Offset();
                var dx = screen.X - (at.X + (offset.IsRelative ? offset.X * size : offset.X));
                var dy = screen.Y - (at.Y - (offset.IsRelative ? offset.Y * size : offset.Y));
                var reach = size / 2 + margin;
                var hit = symbol.SymbolType == SymbolType.Ellipse
                    ? Math.Sqrt(dx * dx + dy * dy) <= reach
                    : Math.Abs(dx) <= reach && Math.Abs(dy) <= reach;
                if (hit) return true;
            }

            return false;
        }
    }
}
