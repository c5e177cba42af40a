/*
 * Groups the project details, the hierarchy and the parent's identifiers (nullable ParentId, local
 * id, name) handed over as one navigation parameter.
 */
using Models;

namespace ViewModels.NavigationParameters
{
    public class AddHierarchyValueViewModelNavigationParameter
    {
        public ProjectDetailsEntity ProjectDetails { get; set; }
        public HierarchyEntity Hierarchy { get; set; }
        public long? ParentId { get; set; }
        public string ParentHierarchyName { get; set; }
        public string ParentLocalId { get; set; }
    }
}
