/*
 * Exposes the two-letter ISO region name and an integer GeoId.
 */
namespace CrossCutting.Interfaces
{
    public interface IRegionHelper
    {
        string TwoLetterISORegionName { get; }

        int GeoId { get; }
    }
}
