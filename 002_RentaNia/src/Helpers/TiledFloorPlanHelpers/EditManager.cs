/*
 * Handles dragging the vertex of a single pin feature on a writable map layer, with a line's
 * second vertex following the pin. Manipulate receives touch states in order: Start hit-tests and
 * records what is grabbed in DragInfo, Dragging moves that vertex while the finger stays inside
 * the visible extent, and End releases it. Layer, Pin and Line must be set before dragging,
 * because Dragging dereferences Line and Layer.
 */
using System.Collections.Generic;
using System.Linq;

using Mapsui.Geometries;
using Mapsui.Layers;
using Mapsui.Providers;

using RentaNia.Extensions;

namespace RentaNia.Helpers.TiledFloorPlanHelpers
{
    public class EditManager
    {
        public const int VertexRadius = 50;

        /// <summary>
        /// Holds the grabbed feature, vertex and grab offset between the Start and Dragging touch
        /// states. A null Feature means nothing is being dragged.
        /// </summary>
        public DragInfo DragInfo = new DragInfo();
        public WritableLayer Layer { get; set; }

        public Feature Pin { get; set; }

        public Feature Line { get; set; }

        public bool StartDragging(Mapsui.UI.MapInfo mapInfo, double screenDistance)
        {
            if (mapInfo.Feature != null)
            {
                IEnumerable<Point> vertices = mapInfo.Feature.Geometry.MainVertices();
                Point vertexTouched = FindVertexTouched(mapInfo, vertices, screenDistance);
                if (vertexTouched != null)
                {
                    DragInfo.Feature = mapInfo.Feature; // Mark the feature as dragging;
                    DragInfo.Vertex = vertexTouched;
                    // The offset keeps the vertex at the same distance from the finger, so it does
                    // not jump to the touch point when the drag begins.
                    DragInfo.StartOffsetToVertex = mapInfo.WorldPosition - DragInfo.Vertex;
                    return true;
                }
            }
            return false;
        }

        public bool Dragging(Point worldPosition)
        {
            if (DragInfo.Feature == null) return false;

            var newCoordinate = worldPosition - DragInfo.StartOffsetToVertex;
            SetPointXY(DragInfo.Vertex, newCoordinate);
            // Drops the cached rendered geometry so the moved vertex is drawn at its new place.
            DragInfo.Feature.RenderedGeometry.Clear();

            if (Line.Geometry is LineString lineString)
            {
                // Keeps the line's second vertex on the pin so the connector follows the drag.
                lineString.Vertices[1] = newCoordinate;
            }
            Layer.DataHasChanged();

            return true;
        }

        public void StopDragging()
        {
            if (DragInfo.Feature != null)
            {
                DragInfo.Feature = null;
            }
        }

        public bool Manipulate(TouchState touchState, Mapsui.UI.Forms.MapView mapControl, Point screenPosition = null)
        {
            switch (touchState)
            {
                case TouchState.End:
                    StopDragging();
                    return false;
                case TouchState.Start:
                    var mapInfoForVertex = mapControl.GetMapInfo(screenPosition, VertexRadius);
                    // Dragging begins only when the hit-tested feature is Pin itself. Any other
                    // feature under the finger is ignored.
                    return mapInfoForVertex.Feature == Pin && StartDragging(mapInfoForVertex, VertexRadius);
                case TouchState.Dragging:
                    // Moves that would leave the visible extent are dropped, so the pin cannot be
                    // pushed off screen.
                    if (CoordinateConvertorHelper.IsInBounds(mapControl.Viewport.ScreenToWorld(screenPosition), mapControl.Viewport.Extent)){
                        var mapInfo = mapControl.GetMapInfo(screenPosition, 0);
                        return Dragging(mapInfo.WorldPosition);
                    }

                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Converts the pixel radius to map units with the resolution and picks the nearest vertex
        /// within it, or null if none is that close. For example, resolution 0.5 and radius 50 give
        /// 25 map units.
        /// </summary>
        private Point FindVertexTouched(Mapsui.UI.MapInfo mapInfo, IEnumerable<Point> vertices, double screenDistance)
        {
            return vertices.OrderBy(v => v.Distance(mapInfo.WorldPosition)).FirstOrDefault(v => v.Distance(mapInfo.WorldPosition) < mapInfo.Resolution * screenDistance);
        }

        private void SetPointXY(Point target, Point position)
        {
            target.X = position.X;
            target.Y = position.Y;
        }
    }
}
