/*
 * Builds labels for copied items that stay within KeyConstants.MaxItemLabelLength.
 * GetStartingIndex finds the highest n among existing labels of the exact form "(n)" plus the
 * origin label, and GeneratePenetrationLabel prefixes "(startingIndex + currentIndex + 1)".
 * GeneratePenetrationLabelWithHash instead appends "#" and four random lowercase letters or
 * digits. Both cut characters from the end of the given label when prefix or suffix would exceed
 * the limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Models.Constants;

namespace BusinessLogic.Helpers
{
    public class PenetrationLabelGenerator : IPenetrationLabelGenerator
    {
        private readonly Random random = new Random();
        private const string CharsForHash = "abcdefghijklmnopqrstuvwxyz0123456789";

        public int GetStartingIndex(List<string> labels, string originLabel)
        {
            int startingIndex = 0;

            if (labels.Any())
            {
                foreach (var label in labels)
                {
                    if (IsPenetrationLabelMatch(originLabel, label))
                    {
                        var currentIndex = GetCurrentIndex(label);
                        // Keeps the running maximum, so with labels "(2)A" and "(5)A" the result
                        // is 5; with no matching labels it stays 0.
                        startingIndex = currentIndex > startingIndex ? currentIndex : startingIndex;
                    }
                }
            }

            return startingIndex;
        }

        public string GeneratePenetrationLabel(string originLabel, int startingIndex, int currentIndex)
        {
            // For example, startingIndex 5 and currentIndex 0 give "(6)".
            var additionalText = $"({startingIndex + currentIndex + 1})";
            var diff = GetDiffForPenetrationLabelLength(originLabel, additionalText);

            if (diff <= 0)
            {
                return additionalText + originLabel;
            }

            // Drops exactly diff characters from the end, so the result length equals the maximum.
            return additionalText + originLabel.Substring(0, originLabel.Length - diff);
        }

        public string GeneratePenetrationLabelWithHash(string conflictLabel)
        {
            var additionalText = GetRandomHash();
            var diff = GetDiffForPenetrationLabelLength(conflictLabel, additionalText);

            if (diff <= 0)
            {
                return conflictLabel + additionalText;
            }

            return conflictLabel.Substring(0, conflictLabel.Length - diff) + additionalText;
        }

        private bool IsPenetrationLabelMatch(string originalLabel, string copyLabel)
        {
            // Escaping makes characters such as parentheses in the origin label match literally.
            originalLabel = Regex.Escape(originalLabel);

            var rgxPattern = $@"^\(\d+\){originalLabel}$";
            var rgx = new Regex(rgxPattern);

            return rgx.IsMatch(copyLabel);
        }

        private int GetCurrentIndex(string label)
        {
            // Lazily takes the first text between parentheses; if it is not an integer, 0 is
            // returned.
            var rgxPattern = @"(?<=\()." + "+?" + @"(?=\))";
            var rgx = new Regex(rgxPattern);
            var match = rgx.Match(label);

            if (match.Success && int.TryParse(match.Value, out int result))
            {
                return result;
            }

            return 0;
        }

        private string GetRandomHash()
        {
            return "#" + new string(Enumerable.Repeat(CharsForHash, 4)
                .Select(s => s[random.Next(s.Length)]).ToArray());
        }

        private int GetDiffForPenetrationLabelLength(string label, string additionalText)
        {
            // Positive means the combined text exceeds the maximum by that many characters.
            return additionalText.Length + label.Length - KeyConstants.MaxItemLabelLength;
        }
    }
}
