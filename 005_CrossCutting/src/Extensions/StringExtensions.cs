/*
 * String helpers for searching without regard to case, regex matching, filtering characters one at
 * a time, and escaping characters with '!'.
 */
using System.Text;
using System.Text.RegularExpressions;

namespace CrossCutting.Extensions
{
    public static class StringExtensions
    {
        public static bool CaseInsensitiveContains(this string text, string value)
        {
            // Uses the current culture and ignores case; an empty value is found at index 0, so
            // the result is true.
            return text.IndexOf(value, System.StringComparison.CurrentCultureIgnoreCase) >= 0;
        }

        public static bool IsMatching(this string text, string regexString)
        {
            // A new Regex is built on every call, and the match is unanchored, so a match anywhere
            // in the text counts.
            var regex = new Regex(regexString);

            return regex.IsMatch(text);
        }

        public static string FilterText(this string text, string regexString)
        {
            var stringBuilder = new StringBuilder();
            // Each character is tested alone as a one-character string, so only patterns that can
            // match a single character keep anything; for example "a1b2" with "[0-9]" gives "12".
            foreach (var c in text.ToCharArray())
            {
                string toString = c + string.Empty;
                if (toString.IsMatching(regexString))
                {
                    stringBuilder.Append(toString);
                }
            }

            return stringBuilder.ToString();
        }

        public static string EscapeSpecialCharacters(this string text)
        {
            // Doubles '!' first, then puts '!' before each % and _ (the SQL LIKE wildcards); "!"
            // has to go first or the escapes added later would be doubled too. For example,
            // "50%_!" becomes "50!%!_!!".
            return text.Replace("!", "!!")
                       .Replace("%", "!%")
                       .Replace("_", "!_");
        }
    }
}
