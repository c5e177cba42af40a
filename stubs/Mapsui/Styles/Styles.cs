// Stands in for Mapsui: the styles a feature carries (symbols, lines, labels) and their pens, brushes and offsets.
namespace Mapsui.Styles
{
    public interface IStyle
    {
        /// <summary>The style shows at resolutions from MinVisible to MaxVisible, both included.</summary>
        double MinVisible { get; set; }
        double MaxVisible { get; set; }
        bool Enabled { get; set; }
    }

    public class Style : IStyle
    {
        public double MinVisible { get; set; }
        public double MaxVisible { get; set; } = double.MaxValue;
        public bool Enabled { get; set; } = true;
    }

    public class VectorStyle : Style
    {
        public Pen Line { get; set; } = new Pen(Color.Black, 1);
        public Pen Outline { get; set; } = new Pen(Color.Gray, 1);
        public Brush Fill { get; set; } = new Brush(Color.White);
    }

    public enum SymbolType
    {
        Ellipse,
        Rectangle,
        Triangle
    }

    /// <summary>A symbol drawn at a point: DefaultWidth x DefaultHeight screen pixels times SymbolScale.</summary>
    public class SymbolStyle : VectorStyle
    {
        public const double DefaultWidth = 32;
        public const double DefaultHeight = 32;

        public double SymbolScale { get; set; } = 1;
        public SymbolType SymbolType { get; set; } = SymbolType.Ellipse;
        public Offset SymbolOffset { get; set; } = new Offset();
    }

    public class LabelStyle : Style
    {
        public string Text { get; set; }
        public Font Font { get; set; } = new Font();
        public Color ForeColor { get; set; } = Color.Black;
        public Brush BackColor { get; set; }
        public Offset Offset { get; set; } = new Offset();
    }

    public class Font
    {
        public string FontFamily { get; set; } = "Arial";
        public double Size { get; set; } = 10;
    }

    public class Pen
    {
        public Pen()
        {
        }

        public Pen(Color color, double width = 1)
        {
            Color = color;
            Width = width;
        }

        public Color Color { get; set; } = Color.Black;
        public double Width { get; set; } = 1;
    }

    public class Brush
    {
        public Brush()
        {
        }

        public Brush(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }

    /// <summary>
    /// Shift of a symbol or label in screen pixels, X to the right and Y upward; with IsRelative, in
    /// fractions of the symbol's size instead.
    /// </summary>
    public class Offset
    {
        public Offset()
        {
        }

        public Offset(double x, double y, bool isRelative = false)
        {
            X = x;
            Y = y;
            IsRelative = isRelative;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public bool IsRelative { get; set; }
    }
}
