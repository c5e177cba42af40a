/*
 * Orders strings naturally by splitting each into runs of digits and runs of non-digits and
 * comparing matching runs in turn, so "item2" sorts before "item10". Two runs that both parse as
 * decimals compare by value; any other pair compares case-insensitively under the invariant
 * culture. The first pair of runs that differ decides the result, and a string that runs out of
 * runs first sorts earlier.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ViewModels.Extensions.Comparers
{
    public class AlphanumComparer : IComparer<string>
    {
        private enum ChunkType : int { Alphanumeric = 0, Numeric = 1 };

        public int Compare(string s1, string s2)
        {
            // A null or empty side sorts before any non-empty string; two such sides compare equal.
            if (string.IsNullOrEmpty(s1) || string.IsNullOrEmpty(s2))
                return string.IsNullOrEmpty(s1) ? (string.IsNullOrEmpty(s2) ? 0 : -1) : 1;

            var thisMarker = 0;
            var thatMarker = 0;

            // Each pass takes one run from each string, so the loop goes on while either string
            // still has characters left.
            while (thisMarker < s1.Length || thatMarker < s2.Length)
            {
                // s1 is used up while s2 still has runs, and every earlier run was equal, so s1
                // sorts first.
                if (thisMarker >= s1.Length)
                    return -1;

                if (thatMarker >= s2.Length)
                    return 1;

                var thisChar = s1[thisMarker];
                var thatChar = s2[thatMarker];

                var thisChunk = new StringBuilder();
                var thatChunk = new StringBuilder();

                // Grows the run while the next character is of the same kind (digit or non-digit)
                // as the run's first character; the first character is always taken.
                while (thisMarker < s1.Length && (thisChunk.Length == 0 || InChunk(thisChar, thisChunk[0])))
                {
                    thisChunk.Append(thisChar);
                    thisMarker++;
                    if (thisMarker < s1.Length)
                        thisChar = s1[thisMarker];
                }

                while (thatMarker < s2.Length && (thatChunk.Length == 0 || InChunk(thatChar, thatChunk[0])))
                {
                    thatChunk.Append(thatChar);
                    thatMarker++;

                    if (thatMarker < s2.Length)
                        thatChar = s2[thatMarker];
                }

                var result = 0;

                // Both runs must parse for a numeric comparison: "2" against "10" gives -1, while
                // "02" and "2" count as equal and the loop moves on to the next runs.
                if (decimal.TryParse(thisChunk.ToString(), out var parsedThisChunk) && decimal.TryParse(thatChunk.ToString(), out var parsedThatChunk))
                {
                    if (parsedThisChunk < parsedThatChunk)
                        result = -1;
                    if (parsedThisChunk > parsedThatChunk)
                        result = 1;
                }
                else
                {
                    // Reached when at least one run is not a number, such as a digit run set
                    // against a letter run.
                    result = string.Compare(thisChunk.ToString(), thatChunk.ToString(), StringComparison.InvariantCultureIgnoreCase);
                }
                
                if (result != 0)
                    return result;
            }

            return 0;
        }

        /// <summary>
        /// Returns true when firstChar is of the same kind as secondChar, where a digit is one kind
        /// and every other character is the other.
        /// </summary>
        private bool InChunk(char firstChar, char secondChar)
        {
            var type = ChunkType.Alphanumeric;

            if (char.IsDigit(secondChar))
                type = ChunkType.Numeric;

            if ((type == ChunkType.Alphanumeric && char.IsDigit(firstChar)) || (type == ChunkType.Numeric && !char.IsDigit(firstChar)))
                return false;

            return true;
        }
    }
}
