/*
 * Carries project details, a nullable Id with its LocalId, the hierarchy name and id, and the
 * project id as one navigation parameter.
 */
using Models;

namespace ViewModels.NavigationParameters
{
    public class ItemsViewModelNavigationParameter
    {
        public ProjectDetailsEntity ProjectDetails { get; set; }
        public long? Id { get; set; }
        public string LocalId { get; set; }
        public string HierarchyName { get; set; }
        public long HierarchyId { get; set; }
        public long ProjectId { get; set; }
    }
}
