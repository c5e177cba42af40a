/*
 * Returns a hex color string for an item from a fixed order of precedence.
 */
using BusinessLogic.Interfaces;
using Models;

namespace BusinessLogic.Services
{
    public class ColorService : IColorService
    {
        private const string RedColorHex = "#D2051E";
        private const string BlueColorHex = "#64B5F6"; // level
        private const string GreenColorHex = "#689F38";
        private const string OrangeColorHex = "#FFA000";
        private const string PurpleColorHex = "#BA68C8";
        private const string BrownColorHex = "#887f6e";

        /// <summary>
        /// Precedence: selected, then mixed, then a non-empty colorString, then the default for the
        /// type. For example, isSelected true with colorString "#000000" still returns red, while
        /// an empty colorString falls through to the type default.
        /// </summary>
        public string GetColor(ItemType type = ItemType.Level, string colorString = null, bool isSelected = false, bool isMixed = false)
        {
            if (isSelected)
            {
                return RedColorHex;
            }

            if (isMixed)
            {
                return BrownColorHex;
            }

            if (!string.IsNullOrEmpty(colorString))
            {
                return colorString;
            }

            switch (type)
            {
                case ItemType.Level:
                    return BlueColorHex;
                case ItemType.FloorPlan:
                    return GreenColorHex;
                case ItemType.Penetration:
                    return OrangeColorHex;
                // Any ItemType without its own case gets purple.
                default:
                    return PurpleColorHex;
            }
        }
    }
}
