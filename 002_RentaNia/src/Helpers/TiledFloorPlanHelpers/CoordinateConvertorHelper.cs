/*
 * Converts points between floor-plan coordinates and map coordinates. It also keeps a dragged end
 * point inside the plan's margins. GetPosition maps plan coordinates to longitude and latitude in
 * four steps: subtract the plan's lower-left origin, apply any 90, 180 or 270 degree rotation by
 * mirroring against Width or Height, scale, and offset by the metadata minimums.
 * GetReversedPosition undoes the same steps in reverse order, starting from a projected map point
 * rather than from longitude and latitude. All conversions share GetScale, so the metadata extent
 * and the plan size must describe the same plan.
 */
using System.Collections.Generic;
using System.Globalization;
using Mapsui.Geometries;
using Mapsui.Projection;
using Models.Helpers;

namespace RentaNia.Helpers.TiledFloorPlanHelpers
{
    public class CoordinateConvertorHelper
    {
        /// <summary>
        /// Both marker shifts are in plan units and become map units once multiplied by the scale.
        /// </summary>
        private const int MarkerShiftFromBounds = 40;
        private const int MarkerShiftFromSource = 5;

        public const int MapRotation0 = 0;
        public const int MapRotation90 = 90;
        public const int MapRotation180 = 180;
        public const int MapRotation270 = 270;
        public const int MapRotation360 = 360;

        /// <summary>
        /// Returns a default Position when floorPlanInfo is null. Rotation values other than 90,
        /// 180 and 270, including 360 and negatives, fall through as unrotated.
        /// </summary>
        public static Mapsui.UI.Forms.Position GetPosition(double[] coordinates, FloorPlanInfo floorPlanInfo)
        {
            if (floorPlanInfo != null)
            {
                double scale = GetScale(floorPlanInfo);

                double minX = floorPlanInfo.FloorPlanMetadata.MinX;
                double minY = floorPlanInfo.FloorPlanMetadata.MinY;


                // Moves the plan's lower-left corner to the origin. For example, with LowerLeftX
                // 10, an x of 110 becomes 100.
                double x = InvalidateCoordinate(coordinates[0], floorPlanInfo.LowerLeftX);
                double y = InvalidateCoordinate(coordinates[1], floorPlanInfo.LowerLeftY);

                // The names are crossed: newY carries the map X (built from x and MinX) and newX
                // carries the map Y. This matches the argument order of ToLonLat below. With scale
                // 2 and MinX 1000, an x of 100 gives 1200.
                double newY = GetScaledCoordinate(x, scale, minX);
                double newX = GetScaledCoordinate(y, scale, minY);

                if (floorPlanInfo.Rotation > MapRotation0)
                {
                    switch (floorPlanInfo.Rotation)
                    {
                        case MapRotation90:

                            // At 90 degrees the plan's y runs along map X, and x is mirrored
                            // against Width (Width − x) before it runs along map Y.
                            newX = GetShiftedCoordinate(x, floorPlanInfo.Width);
                            newX = GetScaledCoordinate(newX, scale, minY);
                            newY = GetScaledCoordinate(y, scale, minX);
                            break;
                        case MapRotation180:
                            newY = GetShiftedCoordinate(x, floorPlanInfo.Width);
                            newX = GetShiftedCoordinate(y, floorPlanInfo.Height);
                            newY = GetScaledCoordinate(newY, scale, minX);
                            newX = GetScaledCoordinate(newX, scale, minY);
                            break;
                        case MapRotation270:
                            // At 270 degrees y is mirrored against Height and runs along map X,
                            // while x runs unmirrored along map Y.
                            newY = GetShiftedCoordinate(y, floorPlanInfo.Height);
                            newY = GetScaledCoordinate(newY, scale, minX);
                            newX = GetScaledCoordinate(x, scale, minY);
                            break;
                    }
                }

                var newPoint = SphericalMercator.ToLonLat(newY, newX);
                // ToLonLat returns X as longitude and Y as latitude, and Position takes latitude
                // first.
                return new Mapsui.UI.Forms.Position(newPoint.Y, newPoint.X);
            }

            return new Mapsui.UI.Forms.Position();
        }

        /// <summary>
        /// Expects a non-null floorPlanInfo and a point in the projected map space that GetPosition
        /// produces before ToLonLat. For 90 degrees the two axes swap back and the original x is
        /// recovered as Width minus the unscaled map Y. The 270 degree case mirrors this using
        /// Height. Returns the result as {x, y} in plan coordinates.
        /// </summary>
        public static double[] GetReversedPosition(Point point, FloorPlanInfo floorPlanInfo)
        {
            double scale = GetScale(floorPlanInfo);

            double x = point.X;
            double y = point.Y;

            x = GetRevertScaleCoordinate(x, scale, floorPlanInfo.FloorPlanMetadata.MinX);
            y = GetRevertScaleCoordinate(y, scale, floorPlanInfo.FloorPlanMetadata.MinY);

            if (floorPlanInfo.Rotation > MapRotation0)
            {
                switch (floorPlanInfo.Rotation)
                {
                    case MapRotation90:
                        var buff = x;
                        x = GetShiftedCoordinate(y, floorPlanInfo.Width);
                        y = buff;
                        break;
                    case MapRotation180:
                        x = GetShiftedCoordinate(x, floorPlanInfo.Width);
                        y = GetShiftedCoordinate(y, floorPlanInfo.Height);
                        break;
                    case MapRotation270:
                        buff = y;
                        y = GetShiftedCoordinate(x, floorPlanInfo.Height);
                        x = buff;
                        break;
                }
            }

            x = RevertInvalidation(x, floorPlanInfo.LowerLeftX);
            y = RevertInvalidation(y, floorPlanInfo.LowerLeftY);

            return new double[] { x, y };
        }

        /// <summary>
        /// Keeps end at least 40 × scale inside the metadata bounds. For example, MinX 0, MaxX 1000
        /// and scale 2 give an allowed X range of 80 to 920, so an end.X of 950 becomes 920. An end
        /// already inside instead gets the minimum separation from start applied. The passed end
        /// Point's coordinates are overwritten in both cases, and start is returned unchanged.
        /// </summary>
        public static List<Point> GetNormalizedPoints(Point start, Point end, FloorPlanInfo floorPlanInfo)
        {
            double scale = GetScale(floorPlanInfo);
            var shift = scale * MarkerShiftFromBounds;

            // The boundaries array is ordered as {maxX − shift, maxY − shift, minX + shift, minY +
            // shift}, and the checks below index it in that order.
            var boundaries = new double[] {floorPlanInfo.FloorPlanMetadata.MaxX - shift, floorPlanInfo.FloorPlanMetadata.MaxY - shift, floorPlanInfo.FloorPlanMetadata.MinX + shift, floorPlanInfo.FloorPlanMetadata.MinY + shift};

            if (boundaries[3] <= end.Y && boundaries[2] <= end.X && end.X <= boundaries[0] && end.Y <= boundaries[1])
            {
                AddShift(start, end, MarkerShiftFromSource * scale);

                return new List<Point> { start, end };
            }

            if (boundaries[3] > end.Y)
                end.Y = boundaries[3];

            if (boundaries[2] > end.X)
                end.X = boundaries[2];

            if (end.Y > boundaries[1])
                end.Y = boundaries[1];

            if (end.X > boundaries[0])
                end.X = boundaries[0];

            return new List<Point> {start, end};
        }

        /// <summary>
        /// Builds "x1,y1,x2,y2" from the first two elements of each array. The invariant culture
        /// keeps '.' as the decimal separator whatever the device locale.
        /// </summary>
        public static string ToString(double[] start, double[] end)
        {
            return start[0].ToString(CultureInfo.InvariantCulture) + "," + start[1].ToString(CultureInfo.InvariantCulture) + "," + end[0].ToString(CultureInfo.InvariantCulture) + "," + end[1].ToString(CultureInfo.InvariantCulture);
        }


        /// <summary>
        /// Both overloads are inclusive, so points exactly on an edge count as inside.
        /// </summary>
        public static bool IsInBounds(Point point, FloorPlanInfo floorPlanInfo)
        {
            return point.X <= floorPlanInfo.FloorPlanMetadata.MaxX && point.X >= floorPlanInfo.FloorPlanMetadata.MinX &&
                   point.Y <= floorPlanInfo.FloorPlanMetadata.MaxY && point.Y >= floorPlanInfo.FloorPlanMetadata.MinY;
        }

        public static bool IsInBounds(Point point, BoundingBox boundingBox)
        {
            return point.X <= boundingBox.Right && point.X >= boundingBox.Left &&
                   point.Y <= boundingBox.Top && point.Y >= boundingBox.Bottom;
        }

        #region Private Helpers

        /// <summary>
        /// Only acts when the points are closer than shift. Each axis whose gap is below shift is
        /// then set to start + shift, always in the positive direction. For example, start (0,0),
        /// end (3,1) and shift 10 give a distance of about 3.16, so end becomes (10,10).
        /// </summary>
        private static void AddShift(Point startPoint, Point endPoint, double shift)
        {
            if (startPoint.Distance(endPoint) < shift)
            {
                if (System.Math.Abs(startPoint.X - endPoint.X) < shift)
                    endPoint.X = startPoint.X + shift;

                if (System.Math.Abs(startPoint.Y - endPoint.Y) < shift)
                    endPoint.Y = startPoint.Y + shift;
            }
        }

        /// <summary>
        /// Mirrors a coordinate within 0..measure, as used for rotated plans.
        /// </summary>
        private static double GetShiftedCoordinate(double coordinate, double measure)
        {
            return measure - coordinate;
        }

        /// <summary>
        /// Map units per plan unit, taken from the vertical metadata extent. At 90 or 270 degrees
        /// the plan's Width lies vertically, so it is the divisor. For example, MinY 0, MaxY 1000
        /// and Height 500 give 2.
        /// </summary>
        private static double GetScale(FloorPlanInfo floorPlanInfo)
        {
            double vDist = floorPlanInfo.FloorPlanMetadata.MaxY - floorPlanInfo.FloorPlanMetadata.MinY;

            if (floorPlanInfo.Rotation == MapRotation90 || floorPlanInfo.Rotation == MapRotation270)
                return vDist / floorPlanInfo.Width;

            return vDist / floorPlanInfo.Height;
        }

        private static double GetScaledCoordinate(double coordinate, double scale, double minValue)
        {
            return coordinate * scale + minValue;
        }

        private static double GetRevertScaleCoordinate(double coordinate, double scale, double minValue)
        {
            return (coordinate - minValue) / scale;
        }

        private static double InvalidateCoordinate(double coordinate, double minValue)
        {
            return coordinate - minValue;
        }

        private static double RevertInvalidation(double coordinate, double minValue)
        {
            return coordinate + minValue;
        }

        #endregion
    }
}
