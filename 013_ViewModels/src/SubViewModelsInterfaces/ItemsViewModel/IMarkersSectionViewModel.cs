/*
 * Marker section of the items page. Setup takes a project id, an optional hierarchy value id, a
 * hierarchy local id and the owning page, and the two hierarchy values can later be replaced
 * through UpdateHierarchyInfo. It exposes the floor plan names and the selected one, and switches
 * plans by file name. It also takes a category id, refreshes plans (asynchronously) or markers,
 * and cancels marker adding.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ViewModels.SubViewModels.ItemsViewModel;

namespace ViewModels.SubViewModelsInterfaces.ItemsViewModel
{
    public interface IMarkersSectionViewModel
    {
        event EventHandler<bool> IsViewModelBusyEvent;
        Task Setup(long projectId, long? hierarchyValueId, string hierarchyLocalId, ViewModels.ItemsPageViewModel itemsPageViewModel);
        Task OnFloorPlanChoosen(string fileName);
        void ChangeCategory(long categoryId);
        void RefreshFloorPlanMarkers();
        Task RefreshFloorPlans();
        void CancelMarkerAdding();
        List<string> NamesOfFloorplans { get; }
        string NameOfSelectedFloorPlan { get; }
        void UpdateHierarchyInfo(long? hierarchyValueId, string hierarchyLocalId);
    }
}
