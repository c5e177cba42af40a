/*
 * Explicit values start at 1, so a default zero matches neither line.
 */
namespace Models.Enums
{
    public enum ProductLineEnum
    {
        FireSafety = 1,

        Structural = 2
    }
}
