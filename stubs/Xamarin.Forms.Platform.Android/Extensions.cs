// Stands in for Xamarin.Forms.Platform.Android's extensions: Forms colours and keyboards to Android's, dp to pixels, named drawables.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Text;
using AColor = Android.Graphics.Color;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// Colours scale each channel from 0–1 to 0–255 and cut off the fraction, so a red of 0.5 gives
    /// 127. Any Keyboard not matched by name gets text input without suggestions. Bold and Italic
    /// attributes combine into the Android typeface style.
    /// </summary>
    public static class ColorExtensions
    {
        public static AColor ToAndroid(this Color self) => new AColor((byte)(255.0 * self.R), (byte)(255.0 * self.G), (byte)(255.0 * self.B), (byte)(255.0 * self.A));

        // Color.Default takes the theme's colour for the attribute; no theme is compiled here, so it is transparent.
        public static AColor ToAndroid(this Color self, int defaultColorResourceId, Context context) => self == Color.Default ? new AColor(0) : self.ToAndroid();

        public static AColor ToAndroid(this Color self, Color defaultColor) => self == Color.Default ? defaultColor.ToAndroid() : self.ToAndroid();

        public static Color ToColor(this AColor color) => Color.FromRgba(color.R, color.G, color.B, color.A);
    }

    public static class ContextExtensions
    {
        public static float ToPixels(this Context self, double dp) => (float)Math.Ceiling(dp * self.Resources.DisplayMetrics.Density);

        public static double FromPixels(this Context self, double pixels) => pixels / self.Resources.DisplayMetrics.Density;
    }

    public static class KeyboardExtensions
    {
        public static InputTypes ToInputType(this Keyboard self)
        {
            if (self == Keyboard.Default) return InputTypes.ClassText;
            if (self == Keyboard.Chat) return (InputTypes)540673;
            if (self == Keyboard.Email) return InputTypes.ClassText | InputTypes.TextVariationEmailAddress;
            if (self == Keyboard.Numeric) return InputTypes.ClassNumber | InputTypes.NumberFlagSigned | InputTypes.NumberFlagDecimal;
            if (self == Keyboard.Telephone) return InputTypes.ClassPhone;
            if (self == Keyboard.Text) return InputTypes.ClassText | InputTypes.TextFlagCapSentences;
            if (self == Keyboard.Url) return (InputTypes)17;
            return InputTypes.ClassText | InputTypes.TextFlagNoSuggestions;
        }
    }

    public static class FontExtensions
    {
        public static global::Android.Graphics.Typeface ToTypeface(this Font self)
            => global::Android.Graphics.Typeface.Create(string.IsNullOrEmpty(self.FontFamily) ? null : self.FontFamily, self.FontAttributes.ToTypefaceStyle());

        public static global::Android.Graphics.TypefaceStyle ToTypefaceStyle(this FontAttributes attrs)
            => (attrs.HasFlag(FontAttributes.Bold) ? global::Android.Graphics.TypefaceStyle.Bold : 0) | (attrs.HasFlag(FontAttributes.Italic) ? global::Android.Graphics.TypefaceStyle.Italic : 0);
    }

    // No drawables are compiled here: every name is missing, as a name without a resource is on a phone.
    public static class ResourceManager
    {
        public static Drawable GetDrawable(Context context, string name) => null;

        public static int GetDrawableByName(string name) => 0;
    }
}
