/*
 * Wraps a project search result, using the project result's name as the Title shown for it.
 */
using Models.SearchResults;

namespace ViewModels.SubViewModels.SearchViewModel
{
    public class ProjectSearchResultViewModel : BaseSearchResultViewModel
    {
        public ProjectSearchResultViewModel(ProjectSearchResult projectSearchResult)
        {
            ProjectSearchResult = projectSearchResult;
            Title = projectSearchResult.Name;
        }

        public ProjectSearchResult ProjectSearchResult { get; }
    }
}
