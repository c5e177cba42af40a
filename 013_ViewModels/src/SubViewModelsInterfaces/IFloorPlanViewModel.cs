/*
 * Floor plan viewer contract. Setup receives a project id, an optional hierarchy id and the owning
 * view model. Callers then choose a plan by file name, work with the selected plan and marker,
 * remove a marker, change category and refresh plans or markers. SelectedMarkerAdded reports with
 * a string; IsTiledFloorPlan and Rotation describe the current plan's display.
 */
using Models;
using Models.Helpers;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ViewModels.Interfaces;
using ViewModels.SubViewModels;

namespace ViewModels.SubViewModelsInterfaces
{
    public interface IFloorPlanViewModel
    {
        List<FloorPlanWithMarkers> FloorPlans { get; set; }
        FloorPlanWithMarkers SelectedFloorPlan { get; set; }
        Marker SelectedMarker { get; set; }
        event EventHandler<string> SelectedMarkerAdded;
        bool IsTiledFloorPlan { get; }
        double Rotation { get; set; }
        /// <summary>
        /// penetration defaults to null and rotation to 0.0, so Setup can be called with only the
        /// project, hierarchy and owning view model.
        /// </summary>
        Task Setup(long projectId, long? hierarchyId, CommonViewModel navigationViewModel, PenetrationEntity penetration = null, double rotation = 0.0);
        Task Reset();
        Task RefreshFloorPlanMarkers(bool isForceRefresh = false);
        void RemoveMarker();
        Task OnFloorPlanChoosen(string floorPlanFileName);
        void ChangeCategory(long categoryId);
        Task RefreshFloorPlans(long? hierarchyId = null);
    }
}
