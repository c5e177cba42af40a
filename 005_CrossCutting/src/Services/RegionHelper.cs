/*
 * Exposes the current region's two-letter ISO code and GeoId.
 */
using System.Globalization;
using CrossCutting.Interfaces;

namespace CrossCutting.Services
{
    public class RegionHelper : IRegionHelper
    {
        /// <summary>
        /// Both values are virtual, so a test double can override them; they are read from
        /// RegionInfo.CurrentRegion on each access, not cached.
        /// </summary>
        public virtual string TwoLetterISORegionName => RegionInfo.CurrentRegion.TwoLetterISORegionName;

        public virtual int GeoId => RegionInfo.CurrentRegion.GeoId;
    }
}
