/*
 * Wraps a HierarchyValueInfo for display, exposing its name as Title and its item count; the
 * wrapped value is fixed at construction.
 */
using MvvmCross.ViewModels;
using Models;

namespace ViewModels.SubViewModels
{
    public class HierarchyValueViewModel : MvxViewModel
    {
        public HierarchyValueViewModel(HierarchyValueInfo hierarchyValueInfo)
        {
            HierarchyValue = hierarchyValueInfo;
        }

        public string Title => HierarchyValue.Name;
        
        public int ItemsCount => HierarchyValue.ItemsCount;

        public HierarchyValueInfo HierarchyValue { get; }
    }
}
