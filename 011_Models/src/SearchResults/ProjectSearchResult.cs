/*
 * Project search hit holding the inherited Id and a name.
 */
namespace Models.SearchResults
{
    public class ProjectSearchResult : BaseSearchResult
    {
        #region Properties

        public string Name { get; set; }
        #endregion
    }
}
