/*
 * Lists three casing choices, upper, lower or the default unchanged casing.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.MarkupExtensions
{
    public enum StringCase
    {
        Upper,
        Lower,
        Default
    }
}
