// Stands in for Mapsui: an RGBA colour (0-255 per channel) and its parsing from strings.
using System;
using System.Globalization;

namespace Mapsui.Styles
{
    public class Color
    {
        public Color(int r, int g, int b, int a = 255)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public int R { get; }
        public int G { get; }
        public int B { get; }
        public int A { get; }

        public static Color Black { get; } = new Color(0, 0, 0);
        public static Color White { get; } = new Color(255, 255, 255);
        public static Color Gray { get; } = new Color(128, 128, 128);
        public static Color Transparent { get; } = new Color(255, 255, 255, 0);

        /// <summary>
        /// Reads "#RGB", "#RRGGBB", "#AARRGGBB" (alpha first, as Xamarin.Forms and Android write it) or a
        /// known colour name ("red", "DarkGray"). Null, empty or anything else gives null.
        /// </summary>
        public static Color FromString(string color)
        {
            if (string.IsNullOrWhiteSpace(color)) return null;
            color = color.Trim();
            if (color.StartsWith("#"))
            {
                var hex = color.Substring(1);
                if (!uint.TryParse(hex, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out var v)) return null;
                switch (hex.Length)
                {
                    case 3: return new Color((int)(v >> 8 & 0xF) * 17, (int)(v >> 4 & 0xF) * 17, (int)(v & 0xF) * 17);
                    case 6: return new Color((int)(v >> 16 & 0xFF), (int)(v >> 8 & 0xFF), (int)(v & 0xFF));
                    case 8: return new Color((int)(v >> 16 & 0xFF), (int)(v >> 8 & 0xFF), (int)(v & 0xFF), (int)(v >> 24));
                    default: return null;
                }
            }

            var named = System.Drawing.Color.FromName(color);
            return named.IsKnownColor ? new Color(named.R, named.G, named.B, named.A) : null;
        }

        public override bool Equals(object obj) => obj is Color c && c.R == R && c.G == G && c.B == B && c.A == A;

        public override int GetHashCode() => HashCode.Combine(R, G, B, A);

        public override string ToString() => $"#{A:X2}{R:X2}{G:X2}{B:X2}";
    }
}
