/*
 * A XAML markup extension that returns Text in upper case, lower case or unchanged, depending on
 * Case.
 */
using System;
using Xamarin.Forms.Xaml;

namespace RentaNia.MarkupExtensions
{
    public class StringCaseMarkupExtension : IMarkupExtension
    {
        public string Text { get; set; }

        public StringCase Case { get; set; } = StringCase.Default;

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            // A null or empty Text yields an empty string, never null.
            var res = string.Empty;

            if (!string.IsNullOrEmpty(Text))
            {
                switch (Case)
                {
                    case StringCase.Upper:
                        // ToUpper and ToLower use the current culture's casing rules.
                        res = Text.ToUpper();
                        break;
                    case StringCase.Lower:
                        res = Text.ToLower();
                        break;
                    // Default and any unlisted case return Text unchanged.
                    default:
                        res = Text;
                        break;
                }
            }

            return res;
        }
    }
}
