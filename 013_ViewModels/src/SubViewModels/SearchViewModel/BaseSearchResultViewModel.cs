/*
 * Shared base for search result view models: holds the displayed Title and the path divider and
 * spacer strings.
 */
namespace ViewModels.SubViewModels.SearchViewModel
{
    public abstract class BaseSearchResultViewModel
    {
        protected const string pathDivider = "/";

        protected const string pathSpacer = "...";

        protected BaseSearchResultViewModel()
        {
        }

        public string Title { get; set; }
    }
}
