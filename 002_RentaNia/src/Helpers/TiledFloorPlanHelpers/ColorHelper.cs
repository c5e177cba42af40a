/*
 * Turns color strings into Mapsui brushes and holds shared static pens and brushes.
 */
using Mapsui.Styles;

namespace RentaNia.Helpers.TiledFloorPlanHelpers
{
    public class ColorHelper
    {
        public static Color GetColorFromHex(string color)
        {
            // Strings that Color.FromString cannot turn into a color fall back to black.
            return Color.FromString(color) ?? Color.Black;
        }

        public static Brush GetBrush(string color)
        {

            return new Brush(GetColorFromHex(color));
        }

        /// <summary>
        /// These readonly instances are shared by every caller.
        /// </summary>
        public static readonly Pen TransparentPen = new Pen(Color.Transparent, 1);

        public static readonly Pen WhitePen = new Pen(Color.White, 1);

        public static readonly Pen WhitePenBold = new Pen(Color.White, 2);

        public static readonly Brush WhiteBrush = new Brush(Color.White);

        public static readonly Brush TransparentBrush = new Brush(Color.Transparent);
    }
}
