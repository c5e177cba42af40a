/*
 * Two factories that fill Mapsui style objects from their arguments. Each replaces a null offset
 * with a new default Offset, so the styles they return never hold a null offset.
 */
using Mapsui.Styles;

namespace RentaNia.Helpers
{
    /// <summary>
    /// Builds the label and symbol styles the floor-plan features carry (marker titles, marker and
    /// cluster circles).
    /// </summary>
    public static class StyleHelper
    {
        public static LabelStyle GetLabelStyle(Brush backColor, string text, double fontSize, Color foreColor, Offset offset = null)
        {
            return new LabelStyle
            {
                BackColor = backColor,
                Text = text,
                Font = new Font { Size = fontSize },
                ForeColor = foreColor,
                Offset = offset ?? new Offset()
            };
        }

        /// <summary>
        /// Unlike GetLabelStyle, offset has no default argument here, so every caller must pass
        /// one; passing null is allowed.
        /// </summary>
        public static SymbolStyle GetSymbolStyle(double symbolScale, Brush fill, Pen outline, SymbolType symbolType, Offset offset)
        {
            return new SymbolStyle
            {
                SymbolScale = symbolScale,
                Fill = fill,
                Outline = outline,
                SymbolType = symbolType,
                SymbolOffset = offset ?? new Offset()
            };
        }
    }
}
