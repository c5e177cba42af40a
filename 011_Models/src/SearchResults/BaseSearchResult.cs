/*
 * Abstract base giving every search result a numeric Id.
 */
namespace Models.SearchResults
{
    public abstract class BaseSearchResult
    {
        public long Id { get; set; }
    }
}
