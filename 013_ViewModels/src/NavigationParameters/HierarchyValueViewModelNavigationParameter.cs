/*
 * Identifies a hierarchy value by a nullable Id and a LocalId, together with its project details,
 * hierarchy name and hierarchy id.
 */
using Models;

namespace ViewModels.NavigationParameters
{
    public class HierarchyValueViewModelNavigationParameter
    {
        public ProjectDetailsEntity ProjectDetails { get; set; }
        public long? Id { get; set; }
        public string LocalId { get; set; }
        public string HierarchyName { get; set; }
        public long HierarchyId { get; set; }
    }
}
