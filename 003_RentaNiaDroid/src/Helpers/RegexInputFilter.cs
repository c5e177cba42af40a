using CrossCutting.Extensions;
using Java.Lang;

namespace RentaNia.Droid.Helpers
{
    public class RegexInputFilter : Java.Lang.Object, Android.Text.IInputFilter
    {
        private readonly string regex;

        public RegexInputFilter(string regex)
        {
            this.regex = regex;
        }

        /// <summary>
        /// Each inserted character is tested on its own. If only 'a' and 'b' match, pasting "a1b"
        /// inserts "ab".
        /// </summary>
        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, Android.Text.ISpanned dest, int dstart, int dend)
        {
            StringBuilder modifiedInput = new StringBuilder();
            // On a deletion start equals end, the builder stays empty, the lengths match and the
            // deletion goes through.
            for (int i = start; i < end; i++)
            {
                var charToAppend = source.CharAt(i).ToString();
                if (charToAppend.IsMatching(regex))
                    modifiedInput.Append(charToAppend);
            }

            // If the modified input is not equal to the typed value, show the modified input
            if (modifiedInput.Length() != end - start)
                return modifiedInput;

            // If the strings are the same (no invalid character is present), use the original typed value
            return null;
        }
    }
}
