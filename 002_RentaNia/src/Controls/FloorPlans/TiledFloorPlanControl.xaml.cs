/*
 * Shows a tiled floor plan read from an MBTiles file in a Mapsui map control, with a bottom tile
 * layer, a cluster layer and a line/label layer that swap visibility at one resolution threshold,
 * and an editable layer for the selected marker on top. Property-change overrides from the base
 * control rebuild the tile source, the marker features or the selected marker, and each rebuild
 * first checks that the view model describes a tiled floor plan. Touch events run a small state
 * machine: a one-finger touch either grabs the editable marker through the edit manager and drags
 * it, or arms a timer that turns a still press into a new marker position. Marker positions leave
 * the control as normalized points converted back to floor plan positions and passed to the view
 * model. Viewport size and rotation changes feed the shared resolution limiter and the view
 * model's stored rotation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BruTile;
using BruTile.MbTiles;
using BruTile.Predefined;
using RentaNia.Converters;
using RentaNia.Extensions;
using RentaNia.Helpers;
using RentaNia.Helpers.TiledFloorPlanHelpers;
using Elteza.Metrics.Common;
using Models.Helpers;
using MvvmCross;
using MvvmCross.Logging;
using Mapsui;
using Mapsui.Geometries;
using Mapsui.Layers;
using Mapsui.Providers;
using Mapsui.UI;
using Mapsui.UI.Forms;
using ViewModels.SubViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Point = Mapsui.Geometries.Point;

namespace RentaNia.Controls.FloorPlans
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TiledFloorPlanControl : CommonFloorPlanControl
    {
        /// <summary>
        /// Property name the viewport reports on a resize; it triggers recomputing the limiter and
        /// clamping the current zoom.
        /// </summary>
        private const string SetSizeViewportProperty = "SetSize";
        private const string SelectedMarkerLayerName = "SelectedMarkerLayer";
        private const string LinesLayerName = "LinesLayer";
        private const string ClustersLayerName = "ClusterLayer";
        /// <summary>
        /// Offset from the end of the tile resolution list that picks the threshold between
        /// clusters and lines, and the list size at or below which the last resolution is used
        /// instead.
        /// </summary>
        private const int MinCount = 2;
        /// <summary>
        /// Milliseconds a single finger must stay down without moving before it counts as a long
        /// press.
        /// </summary>
        private const int LongPressInterval = 750;
        /// <summary>
        /// Largest distance, in screen coordinates, the finger may drift from the first touch point
        /// before a pending long press is cancelled.
        /// </summary>
        private const int DistanceTolerance = 12;
        /// <summary>
        /// Taken only around a map source change, so the rotation restore and tile rebuild run as
        /// one step.
        /// </summary>
        private readonly object mapLock = new object();
        private readonly IMvxLog log;
        private readonly IMetrics metrics;
        private readonly EditManager editManager = new EditManager();
        /// <summary>
        /// Set while a cluster zoom animation or a detail navigation is running; the tap handler
        /// ignores further taps until it is cleared.
        /// </summary>
        private bool isClicked;
        private TileLayer tilesLayer;
        private Layer linesLayer;
        private Layer clustersLayer;
        /// <summary>
        /// True while the current touch has grabbed the editable marker, so moves and the release
        /// go to the edit manager instead of panning.
        /// </summary>
        private bool isAbleToAdjustMarker;
        /// <summary>
        /// When true, the next selected-marker setup zooms the map to the marker and then clears
        /// the flag, so the zoom happens once.
        /// </summary>
        private bool isZoomedToMarker;
        private System.Timers.Timer timer;
        /// <summary>
        /// Screen point of the touch that armed the long-press timer; null when no long press is
        /// pending.
        /// </summary>
        private Point tapPoint;
        /// <summary>
        /// Shared between the map, which uses it to limit panning and zoom, and this control, which
        /// refreshes its extremes and reads its zoom limits.
        /// </summary>
        private ViewportLimiterKeepWithingAndFitViewport limiter;
        /// <summary>
        /// Returned by both resolution lookups when no tile layer or resolution list exists yet.
        /// </summary>
        private const double DefaultResolutionWithLines = 0;

        /// <summary>
        /// The logger and metrics are resolved before anything else so the catch block can report a
        /// failure later in setup; the null-conditional calls there cover a failure in resolving
        /// them. Handlers are attached only after SetupMap, so the map and its layers exist before
        /// any event arrives. The timer is created stopped and is started only by a touch.
        /// </summary>
        public TiledFloorPlanControl()
        {
            try
            {
                log = Mvx.IoCProvider.Resolve<IMvxLog>();
                metrics = Mvx.IoCProvider.Resolve<IMetrics>();
                InitializeComponent();
                SetupMap();
                tiledControl.Info += TiledControlOnPinClicked;
                tiledControl.ViewportInitialized += TiledControlOnViewportInitialized;
                tiledControl.Viewport.ViewportChanged += ViewportOnViewportChanged;
                tiledControl.MyLocationLayer.Enabled = false;
                timer = new System.Timers.Timer() {Interval = LongPressInterval};
                timer.Elapsed += TimerOnElapsed;
                tiledControl.TouchMove += TiledControlOnTouchMove;
                tiledControl.TouchStarted += TiledControlOnTouchStarted;
                tiledControl.TouchEnded += TiledControlOnTouchEnded;
            }
            catch (Exception e)
            {
                log?.ErrorException("Failed tiled floorPlan control initialization", e);
                metrics?.TrackError("Error Init Tiled FloorPlanControl", null, e);
            }
        }

        /// <summary>
        /// Detaches every handler attached in the constructor, removes the reset button's
        /// visibility binding and disposes the long-press timer.
        /// </summary>
        ~TiledFloorPlanControl()
        {
            timer.Elapsed -= TimerOnElapsed;
            tiledControl.Info -= TiledControlOnPinClicked;
            tiledControl.ViewportInitialized -= TiledControlOnViewportInitialized;
            tiledControl.Viewport.ViewportChanged -= ViewportOnViewportChanged;
            tiledControl.TouchMove -= TiledControlOnTouchMove;
            tiledControl.TouchStarted -= TiledControlOnTouchStarted;
            tiledControl.TouchEnded -= TiledControlOnTouchEnded;
            resetRotationButton.RemoveBinding(VisualElement.IsVisibleProperty);
            timer.Dispose();
        }

        /// <summary>
        /// Null when the binding context is not a FloorPlanViewModel, which makes FloorPlanInfo
        /// null too.
        /// </summary>
        private FloorPlanViewModel ViewModel => BindingContext as FloorPlanViewModel;

        private FloorPlanInfo FloorPlanInfo => ViewModel?.SelectedFloorPlan?.FloorPlan;

        /// <summary>
        /// Reapplies the rotation kept in the view model before rebuilding the tiles, so a new
        /// source keeps the user's last orientation.
        /// </summary>
        protected override void OnMapSourceChanged()
        {
            base.OnMapSourceChanged();
            lock (mapLock)
            {
                if (ViewModel != null)
                    RotateTo(ViewModel.Rotation);
                InitTiles();
            }
        }

        protected override void OnMarkersChanged()
        {
            base.OnMarkersChanged();
            SetupMarkers();
        }

        protected override void OnMarkerChanged()
        {
            base.OnMarkerChanged();
            SetupSelectedMarker();
        }

        /// <summary>
        /// When tapping a marker may not open its details, the next selected-marker setup zooms to
        /// the marker; when it may, no automatic zoom is queued.
        /// </summary>
        protected override void OnIsAbleNavigateToDetailsByTapChanged()
        {
            base.OnIsAbleNavigateToDetailsByTapChanged();
            isZoomedToMarker = !IsAbleNavigateToDetailsByTap;
        }

        /// <summary>
        /// Tries the tapped feature as a cluster first and as a marker only when it is not one.
        /// Errors are logged and tracked here, since an async void handler has no caller to pass
        /// them to.
        /// </summary>
        private async void TiledControlOnPinClicked(object sender, MapInfoEventArgs e)
        {
            try
            {
                if (e.MapInfo.Layer == null || isClicked)
                    return;

                if (!OnClusterClicked(e))
                    await OnMarkerClicked(e);
            }
            catch (Exception ex)
            {
                log.ErrorException($"Failed {nameof(TiledControlOnPinClicked)} {FloorPlanInfo?.Id}", ex);
                metrics.TrackError($"Failed {nameof(TiledControlOnPinClicked)}", null, ex);
            }
        }

        /// <summary>
        /// A cluster feature carries its bounding box in the "clusterBoundingBox" field. The map
        /// animates to that box at the line threshold resolution, so the individual lines and
        /// labels show once the animation ends; the completion callback marks the event handled and
        /// allows taps again. Returns false for any feature without a bounding box, which passes it
        /// on to the marker check.
        /// </summary>
        private bool OnClusterClicked(MapInfoEventArgs e)
        {
            if (e.MapInfo.Feature.Fields.Contains("clusterBoundingBox"))
            {
                var content = e.MapInfo.Feature["clusterBoundingBox"];
                if (content is BoundingBox cluster)
                {
                    isClicked = true;
                    tiledControl.AnimatedNavigateTo(cluster, GetResolutionWithLines(), () =>
                    {
                        e.Handled = true;
                        isClicked = false;
                    });
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Opens details only when the feature holds a Marker, a view model exists and detail
        /// navigation by tap is allowed; a marker whose Id is 0 is skipped. The finally block
        /// clears isClicked even when navigation throws.
        /// </summary>
        private async Task OnMarkerClicked(MapInfoEventArgs e)
        {
            if (e.MapInfo.Feature.Fields.Contains("marker"))
            {
                var content = e.MapInfo.Feature["marker"];
                if (content is Marker marker && ViewModel != null && IsAbleNavigateToDetailsByTap)
                {
                    isClicked = true;
                    try
                    {
                        if (marker.Id != 0)
                            await ViewModel.NavigateToItemDetails(marker);
                    }
                    finally
                    {
                        isClicked = false;
                    }
                }
            }
        }

        /// <summary>
        /// On a resize the limiter extremes depend on the new width and height, so they are updated
        /// before the current resolution is clamped against them. A rotation made by the user is
        /// written back to the view model, which OnMapSourceChanged later reapplies.
        /// </summary>
        private void ViewportOnViewportChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                if (e.PropertyName == SetSizeViewportProperty)
                {
                    UpdateLimiterExtremes();
                    tiledControl.Navigator.ZoomTo(limiter.LimitResolution(
                        tiledControl.Viewport.Resolution, tiledControl.Viewport.Width, tiledControl.Viewport.Height,
                        tiledControl.Map.Resolutions, tiledControl.Map.Envelope));
                }

                if (e.PropertyName == "Rotation")
                    ViewModel.Rotation = tiledControl.Viewport.Rotation;
            }
            catch (Exception exception)
            {
                log.ErrorException($"Failed {nameof(ViewportOnViewportChanged)} {FloorPlanInfo?.Id}", exception);
                metrics.TrackError($"Failed {nameof(ViewportOnViewportChanged)}", null, exception);
            }
        }

        /// <summary>
        /// Picks the resolution at which lines and labels replace clusters. With five resolutions
        /// the index is 5 - 2 = 3, the second-to-last entry; with one or two entries the last entry
        /// is returned.
        /// </summary>
        private double GetResolutionWithLines()
        {
            if (tilesLayer?.Resolutions == null)
            {
                log.Info($"Layer or resolution is null {FloorPlanInfo?.Id}");
                return DefaultResolutionWithLines;
            }

            int resolutionsCount = tilesLayer.Resolutions.Count;
            return resolutionsCount <= MinCount ? tilesLayer.Resolutions.LastOrDefault() : tilesLayer.Resolutions[resolutionsCount - MinCount];
        }

        /// <summary>
        /// Upper visibility bound for the cluster layer: the first entry of the tile resolution
        /// list, or the default value when there is none.
        /// </summary>
        private double GetResolutionWithClusters()
        {
            if (tilesLayer?.Resolutions == null)
            {
                log.Info($"Layer or resolution is null {FloorPlanInfo?.Id}");
                return DefaultResolutionWithLines;
            }

            return tilesLayer.Resolutions.FirstOrDefault();
        }

        /// <summary>
        /// One finger either grabs the editable marker, which locks panning so the drag moves the
        /// marker and not the map, or records the point and starts the long-press timer. A second
        /// finger cancels any pending long press so pinch gestures never place a marker.
        /// </summary>
        private void TiledControlOnTouchStarted(object sender, TouchedEventArgs e)
        {
            try
            {
                if (e.ScreenPoints.Count == 1)
                {
                    var point = e.ScreenPoints[0];
                    isAbleToAdjustMarker = editManager.Manipulate(TouchState.Start, tiledControl, point);
                    tiledControl.Map.PanLock = isAbleToAdjustMarker;
                    if (!isAbleToAdjustMarker)
                    {
                        tapPoint = point;
                        timer.Start();
                    }
                }
                else
                    timer.Stop();
            }
            catch (Exception exception)
            {
                log.ErrorException($"Failed {nameof(TiledControlOnTouchStarted)} {FloorPlanInfo?.Id}", exception);
                metrics.TrackError($"Failed {nameof(TiledControlOnTouchStarted)}", null, exception);
            }
        }

        /// <summary>
        /// While dragging, the edit manager's result decides whether panning stays locked;
        /// otherwise the move only checks whether the pending long press must be cancelled.
        /// </summary>
        private void TiledControlOnTouchMove(object sender, TouchedEventArgs e)
        {
            try
            {
                if (!e.ScreenPoints.Any())
                    return;
                if (isAbleToAdjustMarker)
                    tiledControl.Map.PanLock = editManager.Manipulate(TouchState.Dragging, tiledControl, e.ScreenPoints[0]);
                else
                    StopTimerIfTouchMoved(e);
            }
            catch (Exception exception)
            {
                log.ErrorException($"Failed {nameof(TiledControlOnTouchMove)} {FloorPlanInfo?.Id}", exception);
                metrics.TrackError($"Failed {nameof(TiledControlOnTouchMove)}", null, exception);
            }
        }

        /// <summary>
        /// Ending a drag lets the edit manager finish and release the pan lock, then sends the
        /// dragged line's start and end as normalized floor plan points to the view model. The
        /// long-press state is cleared on every release, so a press shorter than the timer interval
        /// never places a marker.
        /// </summary>
        private async void TiledControlOnTouchEnded(object sender, TouchedEventArgs e)
        {
            try
            {
                if (isAbleToAdjustMarker && IsValidFloorPlanInfo())
                {
                    isAbleToAdjustMarker = editManager.Manipulate(TouchState.End, tiledControl, null);
                    tiledControl.Map.PanLock = isAbleToAdjustMarker;

                    if (editManager.Line.Geometry is LineString line)
                    {
                        var normalizedPoints = CoordinateConvertorHelper.GetNormalizedPoints(line.StartPoint, line.EndPoint,
                            ViewModel?.SelectedFloorPlan?.FloorPlan);
                        await SetCoordinatesToSelectedMarker(normalizedPoints);
                    }
                }

                tapPoint = null;
                timer.Stop();
            }
            catch (Exception exception)
            {
                log.ErrorException($"Failed {nameof(TiledControlOnTouchEnded)} {FloorPlanInfo?.Id}", exception);
                metrics.TrackError($"Failed {nameof(TiledControlOnTouchEnded)}", null, exception);
            }
        }

        /// <summary>
        /// Builds the map with its tile and cluster layers, then adds the line and selected-marker
        /// layers above them.
        /// </summary>
        private void SetupMap()
        {
            tiledControl.Map = CreateMap();
            SetupLayers();
        }

        /// <summary>
        /// A source that is not tiled clears all layers so no data from a previous floor plan stays
        /// visible. Otherwise the tile source is created first, since navigation reads the tile
        /// layer's envelope and resolutions.
        /// </summary>
        private void InitTiles()
        {
            try
            {
                if (IsNotTiledSource())
                {
                    log.Info("FloorPlan info is empty or floorplan isn't tiled");
                    ClearAllLayersData();
                    return;
                }

                InitTileSource();
                NavigateToInitialPoint();
            }
            catch (Exception exception)
            {
                log.ErrorException($"Failed tiled map creation for {FloorPlanInfo?.Id}", exception);
                metrics.TrackError("Error Creating Tiled Map", null, exception);
            }
        }

        /// <summary>
        /// Empties the editable layer, stops tile fetching, drops cached tiles, detaches the line
        /// and cluster data and redraws.
        /// </summary>
        private void ClearAllLayersData()
        {
            editManager?.Layer?.Clear();
            tilesLayer?.AbortFetch();
            tilesLayer?.ClearCache();
            if (linesLayer != null)
                linesLayer.DataSource = null;
            if (clustersLayer != null)
                clustersLayer.DataSource = null;
            tiledControl?.RefreshGraphics();
        }

        /// <summary>
        /// The limiter is kept in a field as well as set on the map, so later size changes can
        /// refresh its extremes. The tile layer is added first and therefore lies under every later
        /// layer.
        /// </summary>
        private Map CreateMap()
        {
            limiter = new ViewportLimiterKeepWithingAndFitViewport();

            var map = new Map()
            {
                BackColor = Mapsui.Styles.Color.White, Limiter = limiter
            };

            tilesLayer = new TileLayer();
            map.Layers.Add(tilesLayer);
            clustersLayer = LayerHelper.CreateLayer(ClustersLayerName, true);
            map.Layers.Add(clustersLayer);
            return map;
        }

        /// <summary>
        /// The vertex-only layer is built from the writable selected-marker layer and added after
        /// it; the edit manager works on the writable layer.
        /// </summary>
        private void SetupLayers()
        {
            linesLayer = LayerHelper.CreateLayer(LinesLayerName, true);
            tiledControl.Map.Layers.Add(linesLayer);

            var selectedMarkerLayer = LayerHelper.CreateWritableLayer(SelectedMarkerLayerName);
            tiledControl.Map.Layers.Add(selectedMarkerLayer);
            tiledControl.Map.Layers.Add(LayerHelper.CreateVertexOnlyLayer(selectedMarkerLayer));

            editManager.Layer = selectedMarkerLayer;
        }

        /// <summary>
        /// With valid metadata the schema is built from it: the tile format, TMS row order, one
        /// zoom level per step from MinZoom to MaxZoom, and the metadata's extent. Without valid
        /// metadata no schema is passed to the tile source. In both cases the limiter extremes are
        /// recomputed for the new layer.
        /// </summary>
        private void InitTileSource()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(MapSource))
                {
                    log.Info($"MapSource is empty {FloorPlanInfo?.Id}");
                    return;
                }

                MbTilesTileSource mbTileSource;

                if (IsValidFloorPlanInfo())
                {
                    var metadata = FloorPlanInfo.FloorPlanMetadata;
                    var schema = new GlobalSphericalMercator(metadata.Format,
                        YAxis.TMS,
                        GetZoomLevels(metadata.MaxZoom, metadata.MinZoom),
                        null,
                        new BruTile.Extent(metadata.MinX, metadata.MinY, metadata.MaxX, metadata.MaxY));
                    mbTileSource =
                        new MbTilesTileSource(new SQLite.SQLiteConnectionString(MapSource, false), schema, MbTilesType.None, true);
                }
                else
                {
                    mbTileSource =
                        new MbTilesTileSource(new SQLite.SQLiteConnectionString(MapSource, false), null, MbTilesType.None, true);
                }

                tilesLayer.TileSource = mbTileSource;
                UpdateLimiterExtremes();
            }
            catch (Exception e)
            {
                log.ErrorException($"Failed layer creation for {FloorPlanInfo?.Id}", e);
                metrics.TrackError("Error Creating Tiled Layer", null, e);
            }
        }

        /// <summary>
        /// The metadata check logs and tracks its own failures, so each call on invalid metadata
        /// records an error.
        /// </summary>
        private bool IsValidFloorPlanInfo() => FloorPlanInfo != null && IsValidMetadata(FloorPlanInfo.FloorPlanMetadata);

        /// <summary>
        /// The editable layer is cleared and refilled with the current marker's pin and line; a
        /// zoom to the marker follows only when one was queued by isZoomedToMarker. The redraw runs
        /// outside the try block, so it happens even when setup fails.
        /// </summary>
        private void SetupSelectedMarker()
        {
            try
            {
                if (IsNotTiledSource())
                {
                    log.Info("FloorPlan info is empty or floorplan isn't tiled");
                    ClearAllLayersData();
                    return;
                }

                editManager.Layer?.Clear();
                if (Marker != null && TryAddSelectedMarekerToMap() && isZoomedToMarker)
                {
                    NavigateToSelectedMarker();
                    isZoomedToMarker = false;
                }
            }
            catch (Exception e)
            {
                log.ErrorException($"Failed set selected marker for {ViewModel?.SelectedFloorPlan?.FloorPlan?.Id}", e);
                metrics.TrackError("Error Setting Selected Marker", null, e);
            }

            tiledControl.RefreshGraphics();
        }

        /// <summary>
        /// Rejects missing metadata, a negative zoom bound, or MaxZoom below MinZoom. Passing these
        /// checks guarantees GetZoomLevels gets a length of at least one.
        /// </summary>
        private bool IsValidMetadata(FloorPlanMetadata floorPlanMetadata)
        {
            if (floorPlanMetadata == null)
            {
                log.InfoFormat(
                    $"Tiled FloorPlan metadata is empty {ViewModel?.SelectedFloorPlan?.FloorPlan?.Id}");
                metrics.TrackError("Error Read Empty Tiled FloorPlan Metadata", null);
                return false;
            }

            if (floorPlanMetadata.MinZoom < 0 || floorPlanMetadata.MaxZoom < 0)
            {
                log.InfoFormat(
                    $"Tiled FloorPlan metadata MinZoom<0 or MaxZoom<0 for {ViewModel?.SelectedFloorPlan?.FloorPlan?.Id}");
                metrics.TrackError("Error Negative Values Tiled FloorPlan Metadata", null);
                return false;
            }

            if (floorPlanMetadata.MaxZoom < floorPlanMetadata.MinZoom)
            {
                log.InfoFormat(
                    $"Tiled FloorPlan metadata MaxZoom<MinZoom for {ViewModel?.SelectedFloorPlan?.FloorPlan?.Id}");
                metrics.TrackError("Error Invalid Zoom Values Tiled FloorPlan Metadata", null);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Lists every zoom level from minZoom to maxZoom inclusive, for example min 2 and max 5
        /// give length 4 and the array 2, 3, 4, 5.
        /// </summary>
        private int[] GetZoomLevels(int maxZoom, int minZoom)
        {
            var length = maxZoom - minZoom + 1;
            var result = new int[length];

            for (var i = 0; i < length; i++)
                result[i] = minZoom + i;

            return result;
        }

        /// <summary>
        /// Feature building runs on a worker task. Both data sources are detached before the
        /// rebuild, so stale markers disappear even when FillPins returns early; errors inside the
        /// task are logged there because nothing awaits it.
        /// </summary>
        private void SetupMarkers()
        {
            if (IsNotTiledSource())
                return;

            Task.Run(() =>
            {
                try
                {
                    linesLayer.DataSource = null;
                    clustersLayer.DataSource = null;
                    FillPins();
                    tiledControl.RefreshGraphics();
                }
                catch (Exception e)
                {
                    log.ErrorException($"Failed setup markers for {ViewModel?.SelectedFloorPlan?.FloorPlan.Id}", e);
                    metrics.TrackError("Error Setting Marker", null, e);
                }
            });
        }

        /// <summary>
        /// Each marker yields an unlabelled cluster feature and a line with a labelled feature.
        /// Labels are appended after all lines in one list for the lines layer. The lines layer is
        /// visible up to the threshold resolution, and the cluster layer from that threshold up to
        /// the first tile resolution, so the two layers hand over at the same zoom.
        /// </summary>
        private void FillPins()
        {
            if (Markers == null || !IsValidFloorPlanInfo())
                return;

            var clusterFeatures = new Features();
            var allFeatures = new Features();
            var labelsFeatures = new Features();
            var resolutionWithLines = GetResolutionWithLines();

            foreach (var marker in Markers)
            {
                FillClusters(marker, clusterFeatures);
                FillPinsWithLines(marker, allFeatures, labelsFeatures);
            }

            allFeatures.AddRange(labelsFeatures);
            linesLayer.DataSource = new MemoryProvider(allFeatures);
            linesLayer.MaxVisible = resolutionWithLines;

            clustersLayer.DataSource = new ClusterProvider(clusterFeatures,
                resolutionWithLines, tiledControl, tilesLayer.Resolutions, ViewModel.MixedColor);
            clustersLayer.MaxVisible = GetResolutionWithClusters();
            clustersLayer.MinVisible = resolutionWithLines;
        }

        /// <summary>
        /// Adds the marker's line to the first list and its labelled feature to the second.
        /// </summary>
        private void FillPinsWithLines(Marker marker, Features linesFeatures, Features labelsFeature)
        {
            var labelFeature = FeatureHelper.GetLabel(marker, FloorPlanInfo, true);
            var lineWithGuid = FeatureHelper.GetLine(marker, FloorPlanInfo);

            linesFeatures.Add(lineWithGuid.Feature);
            labelsFeature.Add(labelFeature);
        }

        /// <summary>
        /// Adds the marker's feature built without a label to the list the cluster provider groups.
        /// </summary>
        private void FillClusters(Marker marker, Features clusterFeatures)
        {
            var feature = FeatureHelper.GetLabel(marker, FloorPlanInfo, false);
            clusterFeatures.Add(feature);
        }

        /// <summary>
        /// Once the viewport exists it has a real size, so the initial navigation and the limiter
        /// extremes are computed here as well as after a tile source change.
        /// </summary>
        private void TiledControlOnViewportInitialized(object sender, EventArgs e)
        {
            try
            {
                NavigateToInitialPoint();
                UpdateLimiterExtremes();
            }
            catch (Exception exception)
            {
                log.ErrorException($"Failed {nameof(TiledControlOnViewportInitialized)} {FloorPlanInfo?.Id}", exception);
                metrics.TrackError($"Failed {nameof(TiledControlOnViewportInitialized)}", null, exception);
            }
        }

        /// <summary>
        /// Finds the resolution at which the layer's whole envelope fits the current viewport and
        /// centres the map on the envelope's centroid. Nothing happens while the layer has no
        /// envelope.
        /// </summary>
        private void SetToCenter(ILayer layer)
        {
            if (layer?.Envelope != null)
            {
                var resolution = LayerHelper.CalculateResolutionAtWhichMapFitsViewport(
                    tiledControl.Viewport.Width, tiledControl.Viewport.Height, layer.Envelope);
                tiledControl.NavigateTo(resolution, layer.Envelope.Centroid);
            }
        }

        /// <summary>
        /// If the edit manager has no line yet, the selected marker is added first; when that fails
        /// the call only logs. The map then centres on the line's start point at the limiter's
        /// minimum resolution, which is its closest allowed zoom.
        /// </summary>
        private void NavigateToSelectedMarker()
        {
            if (Marker != null && tilesLayer != null && limiter != null)
            {
                if (editManager.Line == null && !TryAddSelectedMarekerToMap())
                {
                    log.Info("Can not navigate to a marker");
                    return;
                }

                if (editManager.Line != null)
                {
                    if (editManager.Line.Geometry is LineString line)
                        tiledControl.NavigateTo(limiter.ZoomLimits.Min, line.StartPoint);
                }
            }
        }

        /// <summary>
        /// A selected marker takes priority over showing the whole plan.
        /// </summary>
        private void NavigateToInitialPoint()
        {
            if (tilesLayer != null)
            {
                if (Marker != null)
                {
                    NavigateToSelectedMarker();
                    return;
                }

                SetToCenter(tilesLayer);
            }
        }

        /// <summary>
        /// The stored screen point becomes a world point, used as both ends of a zero-length line,
        /// and is sent only when it falls within the floor plan bounds. Setting isZoomedToMarker
        /// before sending queues a zoom for the next selected-marker setup.
        /// </summary>
        private async Task OnLongPress()
        {
            try
            {
                if (tapPoint != null && IsValidFloorPlanInfo())
                {
                    var startPoint = tiledControl.Viewport.ScreenToWorld(tapPoint);
                    var endPoint = new Point(startPoint.X, startPoint.Y);
                    if (CoordinateConvertorHelper.IsInBounds(startPoint, FloorPlanInfo))
                    {
                        var normalizedPoints = CoordinateConvertorHelper.GetNormalizedPoints(startPoint, endPoint, ViewModel.SelectedFloorPlan.FloorPlan);
                        isZoomedToMarker = true;
                        await SetCoordinatesToSelectedMarker(normalizedPoints);
                    }
                }
            }
            catch (Exception e)
            {
                log.ErrorException($"Failed set marker on {FloorPlanInfo?.Id}", e);
                metrics.TrackError("Error Set Marker", null, e);
            }
        }

        /// <summary>
        /// Elapsed runs on a pool thread and the timer would keep firing until stopped.
        /// </summary>
        private void TimerOnElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // System.Timers.Timer repeats by default and raises Elapsed on a pool thread. Stopping
            // it first makes each long press fire once. The press itself runs on the UI thread.
            timer.Stop();
            Device.BeginInvokeOnMainThread(async () => await OnLongPress());
        }

        /// <summary>
        /// A finger that drifts more than DistanceTolerance from the start point is treated as a
        /// pan and cancels the pending long press.
        /// </summary>
        private void StopTimerIfTouchMoved(TouchedEventArgs e)
        {
            if (tapPoint != null && tapPoint.Distance(e.ScreenPoints[0]) > DistanceTolerance)
            {
                tapPoint = null;
                timer.Stop();
            }
        }

        /// <summary>
        /// Expects at least two normalized points: index 0 is the line's start and index 1 its end.
        /// Both are converted back to floor plan positions and passed to the view model as one
        /// string.
        /// </summary>
        private async Task SetCoordinatesToSelectedMarker(List<Point> normalizedPoints)
        {
            if (ViewModel?.SelectedFloorPlan != null)
            {
                var startPosition = CoordinateConvertorHelper.GetReversedPosition(normalizedPoints[0], FloorPlanInfo);
                var endPosition = CoordinateConvertorHelper.GetReversedPosition(normalizedPoints[1], FloorPlanInfo);

                await ViewModel.SetCoordinatesToSelectedMarker(CoordinateConvertorHelper.ToString(startPosition, endPosition));
            }
        }

        /// <summary>
        /// Skipped until both the tile layer and the limiter exist.
        /// </summary>
        private void UpdateLimiterExtremes()
        {
            if (tilesLayer != null && limiter != null)
                limiter.SetExtremes(tilesLayer.Resolutions, tiledControl.Viewport.Width, tiledControl.Viewport.Height,
                    tilesLayer.Envelope);
        }

        /// <summary>
        /// A non-null FloorPlanInfo implies a non-null view model, so the second check cannot fail
        /// on a null ViewModel.
        /// </summary>
        private bool IsNotTiledSource() => FloorPlanInfo == null || !ViewModel.IsTiledFloorPlan;

        /// <summary>
        /// Saves the lock state, clears the map's rotation lock for the call, then writes the saved
        /// state back, so a programmatic rotation works even when user rotation is locked.
        /// </summary>
        private void RotateTo(double rotation)
        {
            var lockStatus = tiledControl.RotationLock;
            tiledControl.Map.RotationLock = false;
            tiledControl.RotateTo(rotation);
            tiledControl.Map.RotationLock = lockStatus;
        }

        /// <summary>
        /// Rotating to 0 also raises the viewport's rotation change, which stores 0 in the view
        /// model.
        /// </summary>
        private void ResetRotationOnClicked(object sender, EventArgs e)
        {
            RotateTo(0);
        }

        /// <summary>
        /// The line is added before the pin, and both are kept on the edit manager so a later drag
        /// can find and move them. Returns true whenever both features were built, even when no
        /// layer exists to hold them; invalid metadata or an exception returns false.
        /// </summary>
        private bool TryAddSelectedMarekerToMap()
        {
            try
            {
                if (!IsValidFloorPlanInfo())
                    return false;

                var pin = FeatureHelper.GetPin(Marker, FloorPlanInfo, true);
                var line = FeatureHelper.GetLine(Marker, FloorPlanInfo).Feature;

                if (editManager.Layer != null)
                {
                    editManager.Layer.Add(line);
                    editManager.Layer.Add(pin);
                    editManager.Pin = pin;
                    editManager.Line = line;
                }

                return true;
            }
            catch (Exception e)
            {
                log.ErrorException($"Failed set selected marker for {ViewModel?.SelectedFloorPlan?.FloorPlan?.Id}", e);
                metrics.TrackError("Error Setting Selected Marker", null, e);
                return false;
            }
        }
    }
}
