namespace RentaNia.Constants
{
    /// <summary>
    /// Sizes in dp that the platform renderers apply: the snack bar's margins (the bottom one
    /// lifts it above a floating button) and the heights of a table's section headers.
    /// </summary>
    public static class UIConstants
    {
        public const int SnackBarBottomMargin = 80;
        public const int SnackBarSidesMargin = 10;

        public const double MinSeparatorHeight = 1;
        public const double MiddleSeparatorHeight = 30;
        public const double HugeSeparatorHeight = 40;
    }
}
