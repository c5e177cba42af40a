// Stands in for Mono.Android's Android.Graphics (+ .Drawables): colours, geometry and paints keep their values and nothing is drawn,
// but bitmaps are real: BitmapFactory decodes and Bitmap compresses and transforms with SkiaSharp, so image files are really written.
using System;
using System.IO;
using System.Threading.Tasks;
using SkiaSharp;

namespace Android.Graphics
{
    public struct Color
    {
        private readonly int argb;

        public Color(int argb) => this.argb = argb;

        public Color(int r, int g, int b) : this(r, g, b, 255)
        {
        }

        public Color(int r, int g, int b, int a) => argb = (a & 0xFF) << 24 | (r & 0xFF) << 16 | (g & 0xFF) << 8 | (b & 0xFF);

        public byte A => (byte)(argb >> 24);
        public byte R => (byte)(argb >> 16);
        public byte G => (byte)(argb >> 8);
        public byte B => (byte)argb;

        public static Color Transparent => new Color(0);
        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));

        public static Color Argb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha);

        public int ToArgb() => argb;

        public static implicit operator int(Color color) => color.argb;

        public override string ToString() => $"#{(uint)argb:X8}";
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3
    }

    public class Typeface : Java.Lang.Object
    {
        private Typeface(string family, TypefaceStyle style)
        {
            Family = family;
            Style = style;
        }

        public string Family { get; }

        public TypefaceStyle Style { get; }

        public static Typeface Default { get; } = new Typeface("sans-serif", TypefaceStyle.Normal);

        public static Typeface DefaultBold { get; } = new Typeface("sans-serif", TypefaceStyle.Bold);

        public static Typeface Create(string familyName, TypefaceStyle style) => new Typeface(familyName, style);

        public static Typeface Create(Typeface family, TypefaceStyle style) => new Typeface(family?.Family ?? Default.Family, style);

        /// <summary>
        /// No font is read in this stub: the asset path becomes the family name, where Android
        /// loads the font from the app's assets.
        /// </summary>
        public static Typeface CreateFromAsset(Android.Content.Res.AssetManager mgr, string path) => new Typeface(path, TypefaceStyle.Normal);
    }

    public class Rect : Java.Lang.Object
    {
        public Rect()
        {
        }

        public Rect(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }

        public int Width() => Right - Left;

        public int Height() => Bottom - Top;

        public void Set(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public override string ToString() => $"Rect({Left}, {Top} - {Right}, {Bottom})";
    }

    public class Matrix : Java.Lang.Object
    {
        internal SKMatrix Value = SKMatrix.Identity;

        public bool PostRotate(float degrees)
        {
            Value = Value.PostConcat(SKMatrix.CreateRotationDegrees(degrees));
            return true;
        }

        public bool PostRotate(float degrees, float px, float py)
        {
            Value = Value.PostConcat(SKMatrix.CreateRotationDegrees(degrees, px, py));
            return true;
        }

        public bool PreScale(float sx, float sy)
        {
            Value = SKMatrix.CreateScale(sx, sy).PostConcat(Value);
            return true;
        }

        // Maps pointCount corners of src onto dst; only the four-corner case the code uses is kept, as an affine fit of the first three.
        public bool SetPolyToPoly(float[] src, int srcIndex, float[] dst, int dstIndex, int pointCount)
        {
            // One or two points give false in this stub, while Android also accepts them and fits
            // a translation or a rotation and scale.
            if (pointCount < 3)
                return false;
            var s = new SKMatrix(src[srcIndex + 2] - src[srcIndex], src[srcIndex + 4] - src[srcIndex], src[srcIndex],
                src[srcIndex + 3] - src[srcIndex + 1], src[srcIndex + 5] - src[srcIndex + 1], src[srcIndex + 1], 0, 0, 1);
            var d = new SKMatrix(dst[dstIndex + 2] - dst[dstIndex], dst[dstIndex + 4] - dst[dstIndex], dst[dstIndex],
                dst[dstIndex + 3] - dst[dstIndex + 1], dst[dstIndex + 5] - dst[dstIndex + 1], dst[dstIndex + 1], 0, 0, 1);
            if (!s.TryInvert(out var inverse))
                return false;
            Value = inverse.PostConcat(d);
            return true;
        }
    }

    public class Path : Java.Lang.Object
    {
        public void AddCircle(float x, float y, float radius, Direction dir)
        {
        }

        public sealed class Direction : Java.Lang.Object
        {
            private Direction()
            {
            }

            public static Direction Cw { get; } = new Direction();

            public static Direction Ccw { get; } = new Direction();
        }
    }

    public class Shader : Java.Lang.Object
    {
        public sealed class TileMode : Java.Lang.Object
        {
            private TileMode()
            {
            }

            public static TileMode Clamp { get; } = new TileMode();

            public static TileMode Mirror { get; } = new TileMode();

            public static TileMode Repeat { get; } = new TileMode();
        }
    }

    public class LinearGradient : Shader
    {
        public LinearGradient(float x0, float y0, float x1, float y1, Color color0, Color color1, TileMode tile)
        {
        }
    }

    public class Paint : Java.Lang.Object
    {
        public bool AntiAlias { get; set; }
        public bool Dither { get; set; }
        public float StrokeWidth { get; set; }
        public Color Color { get; set; } = Color.Black;
        public float TextSize { get; set; } = 12;
        public Style CurrentStyle { get; private set; } = Style.Fill;
        public Shader Shader { get; private set; }

        public void SetStyle(Style style) => CurrentStyle = style;

        public Shader SetShader(Shader shader) => Shader = shader;

        // No font here: every character is about half an em wide.
        public int GetTextWidths(char[] text, int index, int count, float[] widths)
        {
            for (var i = 0; i < count; i++)
                widths[i] = TextSize * 0.55f;
            return count;
        }

        /// <summary>
        /// The box starts at 0,0 and is TextSize high in this stub, where Android measures from the
        /// baseline, so that the top is usually negative.
        /// </summary>
        public void GetTextBounds(string text, int start, int end, Rect bounds) => bounds.Set(0, 0, (int)((end - start) * TextSize * 0.55f), (int)TextSize);

        public sealed class Style : Java.Lang.Object
        {
            private Style()
            {
            }

            public static Style Fill { get; } = new Style();

            public static Style Stroke { get; } = new Style();

            public static Style FillAndStroke { get; } = new Style();
        }
    }

    // Nothing is drawn here: a canvas only keeps its save count.
    public class Canvas : Java.Lang.Object
    {
        public int SaveCount { get; private set; } = 1;

        public int Save() => SaveCount++;

        /// <summary>
        /// A restore with nothing saved is ignored in this stub, whereas Android treats restoring
        /// more often than saving as an error.
        /// </summary>
        public void Restore() => SaveCount = Math.Max(1, SaveCount - 1);

        public bool ClipPath(Path path) => true;

        public void DrawPath(Path path, Paint paint)
        {
        }

        public void DrawPaint(Paint paint)
        {
        }
    }

    public class Outline : Java.Lang.Object
    {
        public Rect Oval { get; private set; }

        public void SetOval(int left, int top, int right, int bottom) => Oval = new Rect(left, top, right, bottom);
    }

    public class SurfaceTexture : Java.Lang.Object
    {
        public void SetDefaultBufferSize(int width, int height)
        {
        }
    }

    public enum ImageFormatType
    {
        Unknown = 0,
        Jpeg = 256
    }

    public sealed class Bitmap : Java.Lang.Object
    {
        internal Bitmap(SKBitmap bitmap) => Native = bitmap;

        internal SKBitmap Native { get; private set; }

        public int Width => Native?.Width ?? 0;

        public int Height => Native?.Height ?? 0;

        public bool IsRecycled => Native == null;

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (Native == null)
                throw new InvalidOperationException("Can't compress a recycled bitmap");
            // An out-of-range quality is clamped to 0..100 in this stub, whereas Android throws an
            // argument exception for it.
            using (var data = Native.Encode(format.Format, Math.Max(0, Math.Min(100, quality))))
            {
                if (data == null)
                    return false;
                data.SaveTo(stream);
                return true;
            }
        }

        public Task<bool> CompressAsync(CompressFormat format, int quality, Stream stream) => Task.Run(() => Compress(format, quality, stream));

        // What the camera stand-in captures: a blank (white) frame as a JPEG.
        internal static byte[] BlankJpeg(int width, int height)
        {
            using (var bitmap = new SKBitmap(width, height))
            {
                bitmap.Erase(SKColors.White);
                using (var data = bitmap.Encode(SKEncodedImageFormat.Jpeg, 90))
                    return data.ToArray();
            }
        }

        public void Recycle()
        {
            Native?.Dispose();
            Native = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Recycle();
        }

        // The subset (x, y, width, height) of source transformed by m, as Android does: the result covers the transformed bounds.
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            // Nothing checks that the subset lies inside source in this stub; Android throws an
            // argument exception when x + width or y + height exceeds the source's size.
            var matrix = m?.Value ?? SKMatrix.Identity;
            var bounds = matrix.MapRect(new SKRect(0, 0, width, height));
            var result = new SKBitmap(Math.Max(1, (int)Math.Round(bounds.Width)), Math.Max(1, (int)Math.Round(bounds.Height)));
            using (var canvas = new SKCanvas(result))
            using (var paint = new SKPaint { IsAntialias = filter })
            {
                canvas.Clear(SKColors.Transparent);
                canvas.Translate(-bounds.Left, -bounds.Top);
                canvas.Concat(ref matrix);
                canvas.DrawBitmap(source.Native, new SKRect(x, y, x + width, y + height), new SKRect(0, 0, width, height), paint);
            }
            return new Bitmap(result);
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            private CompressFormat(SKEncodedImageFormat format) => Format = format;

            internal SKEncodedImageFormat Format { get; }

            public static CompressFormat Jpeg { get; } = new CompressFormat(SKEncodedImageFormat.Jpeg);

            public static CompressFormat Png { get; } = new CompressFormat(SKEncodedImageFormat.Png);

            public static CompressFormat Webp { get; } = new CompressFormat(SKEncodedImageFormat.Webp);
        }
    }

    // Decodes with SkiaSharp; a file or buffer that is no image gives null, as on Android.
    public static class BitmapFactory
    {
        public static Bitmap DecodeFile(string pathName) => DecodeFile(pathName, null);

        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            if (!File.Exists(pathName))
                return null;
            using (var stream = File.OpenRead(pathName))
                return Decode(SKData.Create(stream), opts);
        }

        public static Task<Bitmap> DecodeFileAsync(string pathName) => Task.Run(() => DecodeFile(pathName));

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
            => data == null ? null : Decode(SKData.CreateCopy(new ReadOnlySpan<byte>(data, offset, length)), null);

        private static Bitmap Decode(SKData data, Options opts)
        {
            using (data)
            using (var codec = data == null ? null : SKCodec.Create(data))
            {
                if (codec == null)
                    return null;
                if (opts != null)
                {
                    opts.OutWidth = codec.Info.Width;
                    opts.OutHeight = codec.Info.Height;
                    if (opts.InJustDecodeBounds)
                        return null;
                }
                var bitmap = SKBitmap.Decode(codec);
                return bitmap == null ? null : new Bitmap(bitmap);
            }
        }

        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }

            public int OutWidth { get; set; }

            public int OutHeight { get; set; }
        }
    }
}

namespace Android.Graphics.Drawables
{
    public enum ShapeType
    {
        Rectangle = 0,
        Oval = 1,
        Line = 2,
        Ring = 3
    }

    public class Drawable : Java.Lang.Object
    {
        public Rect Bounds { get; } = new Rect();

        public virtual int IntrinsicWidth => -1;

        public virtual int IntrinsicHeight => -1;

        public int Tint { get; private set; }

        public void SetBounds(int left, int top, int right, int bottom) => Bounds.Set(left, top, right, bottom);

        public virtual void SetTint(int tintColor) => Tint = tintColor;
    }

    // A drawable resource: only its id and size are known here.
    public class ResourceDrawable : Drawable
    {
        private readonly int width;
        private readonly int height;

        public ResourceDrawable(int id, int width, int height)
        {
            Id = id;
            this.width = width;
            this.height = height;
        }

        public int Id { get; }

        public override int IntrinsicWidth => width;

        public override int IntrinsicHeight => height;
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap) => Bitmap = bitmap;

        public Bitmap Bitmap { get; }

        public override int IntrinsicWidth => Bitmap.Width;

        public override int IntrinsicHeight => Bitmap.Height;
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) => Color = color;

        public Color Color { get; }
    }

    public class GradientDrawable : Drawable
    {
        public ShapeType Shape { get; private set; }
        public float CornerRadius { get; private set; }
        public Color FillColor { get; private set; }
        public int StrokeWidth { get; private set; }

        public void SetShape(ShapeType shape) => Shape = shape;

        public void SetCornerRadius(float radius) => CornerRadius = radius;

        public void SetColor(Color argb) => FillColor = argb;

        /// <summary>
        /// The colour is dropped in both SetStroke overloads here; only the width is kept, while
        /// Android keeps the stroke colour as well.
        /// </summary>
        public void SetStroke(int width, Color color) => StrokeWidth = width;

        public void SetStroke(int width, Android.Content.Res.ColorStateList colorStateList) => StrokeWidth = width;
    }

    public class LayerDrawable : Drawable
    {
        public LayerDrawable(Drawable[] layers) => Layers = layers;

        public Drawable[] Layers { get; }

        /// <summary>
        /// The insets go straight into the layer's bounds here, with right and bottom negated,
        /// where Android stores them and applies them whenever the layer drawable's bounds are set.
        /// </summary>
        public void SetLayerInset(int index, int l, int t, int r, int b) => Layers[index].SetBounds(l, t, -r, -b);
    }
}
