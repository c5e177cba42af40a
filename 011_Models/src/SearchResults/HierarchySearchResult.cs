/*
 * One hierarchy search hit: its level, name, parent name and owning project, plus LocalUniqueId
 * and HierarchyId.
 */
namespace Models.SearchResults
{
    public class HierarchySearchResult : BaseSearchResult
    {
        #region Properties

        public string LocalUniqueId { get; set; }

        public long HierarchyId { get; set; }

        public int Level { get; set; }

        public string Name { get; set; }

        public long ProjectId { get; set; }

        public string ProjectName { get; set; }

        public string ParentName { get; set; }

        #endregion
    }
}
