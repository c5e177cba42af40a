/*
 * Wraps a hierarchy search result for display. The constructor takes Title from the result name
 * and builds Path once; it sets HierarchySearchResult first because GetPath reads it.
 */
using System.Text;
using Models.SearchResults;

namespace ViewModels.SubViewModels.SearchViewModel
{
    public class HierarchySearchResultViewModel : BaseSearchResultViewModel
    {
        public HierarchySearchResultViewModel(HierarchySearchResult hierarchySearchResult)
        {
            HierarchySearchResult = hierarchySearchResult;
            Title = hierarchySearchResult.Name;
            Path = GetPath();
        }

        public string Path { get; }

        public HierarchySearchResult HierarchySearchResult { get; }

        private string GetPath()
        {
            var pathBuilder = new StringBuilder(HierarchySearchResult.ProjectName);

            // Level 2 appends the parent name directly, level 3 puts the spacer before it, and any
            // other level leaves only the project name. For example, project Tower, parent Floor
            // and level 3 give Tower/.../Floor.
            switch (HierarchySearchResult.Level)
            {
                case 2:
                    pathBuilder.Append(pathDivider);
                    pathBuilder.Append(HierarchySearchResult.ParentName);
                    break;

                case 3:
                    pathBuilder.Append(pathDivider);
                    pathBuilder.Append(pathSpacer);
                    pathBuilder.Append(pathDivider);
                    pathBuilder.Append(HierarchySearchResult.ParentName);
                    break;
            }

            return pathBuilder.ToString();
        }
    }
}
