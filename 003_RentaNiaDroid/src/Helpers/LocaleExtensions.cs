using System.Globalization;
using Java.Util;

namespace RentaNia.Droid.Helpers
{
    public static class LocaleExtensions
    {
        public static CultureInfo ToCultureInfo(this Locale locale)
        {
            // Java locales use an underscore ("pt_BR"), while CultureInfo expects a hyphen
            // ("pt-BR").
            string name = locale.ToString().Replace("_", "-");

            // This group of locales typically occurs when using the device's default or system locale
            switch (name)
            {
                // Remove obsolete names
                case "in-ID":
                    name = "id-ID";
                    break;

                // Replace three-character code with two-character code
                // '.NET Framework language name must be two-letter code, except for special cultures.'
                case "gsw-CH":
                    name = "de-CH";
                    break;
            }

            try
            {
                return new CultureInfo(name);
            }
            catch (CultureNotFoundException)
            {
                // Any name .NET does not recognise falls back to neutral English rather than
                // throwing.
                return new CultureInfo("en");
            }
        }
    }
}
