/*
 * Loads the floor plans of a project, optionally narrowed by hierarchy, picks one to show,
 * resolves its image source and loads and filters its markers. Setup must run first: it stores the
 * project, hierarchy and navigation context, builds the rotation command, and derives the category
 * and selected marker from the penetration before calling FillFloorPlans. FillFloorPlans then runs
 * SetFloorPlan, SetSource and RefreshFloorPlanMarkers, which is SetFloorPlanMarkers followed by
 * SetMarkers. SelectedFloorPlan, Penetration, SelectedMarker and CategoryId are shared state that
 * decides which markers SetMarkers exposes. The rotation lock lives in settings storage, not in a
 * field.
 */
using BusinessLogic.Interfaces;
using CrossCutting.Interfaces;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Models;
using Models.Helpers;
using Models.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using DataAccess.Interfaces;
using ViewModels.NavigationParameters;
using ViewModels.SubViewModelsInterfaces;

namespace ViewModels.SubViewModels
{
    public class FloorPlanViewModel : MvxViewModel, IFloorPlanViewModel
    {
        #region Fields

        private readonly IFloorPlanService floorPlanService;
        private readonly IMarkerService markerService;
        private readonly IProjectsService projectsService;
        private readonly ILocalStorageProvider localStorageProvider;
        private readonly IDeviceInfoService deviceInfoService;
        private readonly ISettingsStorageService settingsStorageService;
        private readonly IColorService colorService;
        private long projectId;
        private long? hierarchyId;
        private CommonViewModel navigationViewModel;
        private FloorPlanWithMarkers selectedFloorPlan;
        private ErrorDisplayDataViewModel errorDisplayData;
        private PenetrationEntity penetration;
        private List<FloorPlanWithMarkers> floorPlans;
        private Marker selectedMarker;
        /// <summary>
        /// Starts as an empty list so bindings see an empty list before the first SetMarkers call.
        /// </summary>
        private List<Marker> markers = new List<Marker>();
        private long categoryId;
        private double rotation;
        private IMvxCommand toggleIsRotationLockedCommand;

        #endregion Fields

        #region Events

        /// <summary>
        /// Raised by SetCoordinatesToSelectedMarker with the full coordinates string built from the
        /// newly placed marker.
        /// </summary>
        public event EventHandler<string> SelectedMarkerAdded;

        #endregion Events

        #region Properties

        public FloorPlanWithMarkers SelectedFloorPlan
        {
            get => selectedFloorPlan;
            set
            {
                if (Equals(selectedFloorPlan, value))
                {
                    return;
                }

                selectedFloorPlan = value;
                // IsTiledFloorPlan is computed from SelectedFloorPlan, so both are notified
                // together.
                RaisePropertyChanged(() => IsTiledFloorPlan);
                RaisePropertyChanged(() => SelectedFloorPlan);
            }
        }

        public ErrorDisplayDataViewModel ErrorDisplayData
        {
            get => errorDisplayData;
            set
            {
                if (Equals(errorDisplayData, value))
                {
                    return;
                }

                errorDisplayData = value;
                RaisePropertyChanged(() => ErrorDisplayData);
            }
        }

        public PenetrationEntity Penetration
        {
            get => penetration;
            set
            {
                if (Equals(penetration, value))
                {
                    return;
                }

                penetration = value;
                RaisePropertyChanged(() => Penetration);
            }
        }

        public List<FloorPlanWithMarkers> FloorPlans
        {
            get => floorPlans;
            set
            {
                if (Equals(FloorPlans, value))
                {
                    return;
                }

                floorPlans = value;
                RaisePropertyChanged(() => FloorPlans);
            }
        }

        public Marker SelectedMarker
        {
            get => selectedMarker;
            set
            {
                if (Equals(selectedMarker, value))
                {
                    return;
                }

                selectedMarker = value;
                RaisePropertyChanged(() => SelectedMarker);
            }
        }

        public long CategoryId
        {
            get => categoryId;
            set
            {
                if (categoryId == value)
                {
                    return;
                }

                categoryId = value;
                RaisePropertyChanged(() => CategoryId);
            }
        }

        public List<Marker> Markers
        {
            get => markers;
            set
            {
                if (Equals(Markers, value))
                {
                    return;
                }

                markers = value;
                RaisePropertyChanged(() => Markers);
            }
        }

        /// <summary>
        /// Holds either a full file path or base64 file content, as written by SetSource. SetSource
        /// raises its change notification, not the SelectedFloorPlan setter.
        /// </summary>
        public string SourceData => SelectedFloorPlan?.FloorPlan?.Data;

        /// <summary>
        /// For example, a path ending in ".mbtiles" gives true and "plan.png" gives false. No
        /// selected plan, no FloorPlan or a null path falls back to true.
        /// </summary>
        public bool IsTiledFloorPlan => SelectedFloorPlan?.FloorPlan?.Path?.EndsWith(".mbtiles") ?? true;

        public string MixedColor => colorService.GetColor();

        /// <summary>
        /// Reads and writes settingsStorageService, so the value is kept outside this instance.
        /// RefreshFloorPlans re-raises it so the view picks up changes made elsewhere.
        /// </summary>
        public bool IsRotationLocked
        {
            get => settingsStorageService.IsRotationLocked;
            set
            {
                if (IsRotationLocked == value)
                {
                    return;
                }

                settingsStorageService.IsRotationLocked = value;
                RaisePropertyChanged(() => IsRotationLocked);
            }
        }

        public double Rotation
        {
            get => rotation;
            set
            {
                if (rotation == value)
                {
                    return;
                }

                rotation = value;
                RaisePropertyChanged(() => Rotation);
            }
        }

        public IMvxCommand ToggleIsRotationLockedCommand
        {
            get => toggleIsRotationLockedCommand;
            set
            {
                if (Equals(toggleIsRotationLockedCommand, value))
                {
                    return;
                }

                toggleIsRotationLockedCommand = value;
                RaisePropertyChanged(() => ToggleIsRotationLockedCommand);
            }
        }

        #endregion Properties

        #region Constructor

        public FloorPlanViewModel(
            IFloorPlanService floorPlanService,
            ILocalStorageProvider localStorageProvider,
            IMarkerService markerService,
            IProjectsService projectsService,
            IDeviceInfoService deviceInfoService,
            ISettingsStorageService settingsStorageService,
            IColorService colorService)
        {
            this.floorPlanService = floorPlanService;
            this.localStorageProvider = localStorageProvider;
            this.markerService = markerService;
            this.projectsService = projectsService;
            this.deviceInfoService = deviceInfoService;
            this.settingsStorageService = settingsStorageService;
            this.colorService = colorService;

            ErrorDisplayData = new ErrorDisplayDataViewModel();
        }

        #endregion Constructor

        #region Public Methods

        public async Task Setup(long projectId, long? hierarchyId, CommonViewModel navigationViewModel, PenetrationEntity penetration = null, double rotation = 0)
        {
            this.projectId = projectId;
            this.hierarchyId = hierarchyId;
            this.navigationViewModel = navigationViewModel;
            // The command is created here rather than in the constructor, so it is null until
            // Setup runs.
            ToggleIsRotationLockedCommand = new MvxCommand(ToggleIsRotationLocked);

            Penetration = penetration;
            Rotation = rotation;
            // Without a penetration the current CategoryId is kept.
            if (Penetration?.CategoryId != null)
            {
                CategoryId = Penetration.CategoryId;
            }

            SelectedMarker = markerService.GetMarkerFromPenetration(Penetration);
            // Because of ConfigureAwait(false), the loading that follows may continue off the
            // calling thread.
            await FillFloorPlans().ConfigureAwait(false);
        }

        /// <summary>
        /// Brings the shown plan and marker back in line with the penetration. Markers are reloaded
        /// with a forced fetch only if either of them changed, and nothing happens without a
        /// penetration.
        /// </summary>
        public async Task Reset()
        {
            if (Penetration == null)
            {
                return;
            }

            bool isRefreshNeeded = false;
            Marker marker;

            if (Penetration.FloorPlanEntityId != SelectedFloorPlan?.FloorPlan.Id)
            {
                // Needs FloorPlans to be loaded by Setup. If no plan matches FloorPlanEntityId,
                // for example after RemoveMarker cleared it, SelectedFloorPlan becomes null and
                // SetSource only raises SourceData.
                SelectedFloorPlan = FloorPlans.FirstOrDefault(x => x.FloorPlan.Id == Penetration.FloorPlanEntityId);
                await SetSource().ConfigureAwait(false);
                isRefreshNeeded = true;
            }

            marker = markerService.GetMarkerFromPenetration(Penetration);
            if (!Equals(SelectedMarker, marker))
            {
                SelectedMarker = marker;
                isRefreshNeeded = true;
            }

            if (isRefreshNeeded)
            {
                await RefreshFloorPlanMarkers(isForceRefresh: true).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The plan is matched by file name, and the rotation restarts at 0. Markers are fetched
        /// only if the chosen plan has none yet, because no forced refresh is requested.
        /// </summary>
        public async Task OnFloorPlanChoosen(string floorPlanFileName)
        {
            SelectedFloorPlan = FloorPlans.FirstOrDefault(x => x.FloorPlan.FileName == floorPlanFileName);
            Rotation = 0;
            // Re-publishes the current marker so the view redraws it on the new plan.
            await RefreshSelectedMarker(SelectedMarker).ConfigureAwait(false);
            await SetSource().ConfigureAwait(false);
            await RefreshFloorPlanMarkers().ConfigureAwait(false);
        }

        /// <summary>
        /// Clears the penetration's placement on the plan; the marker list is not re-filtered here.
        /// </summary>
        public void RemoveMarker()
        {
            if (Penetration != null)
            {
                Penetration.Coordinates = null;
                Penetration.FloorPlanEntityId = null;
            }
            SelectedMarker = null;
        }

        public async Task SetCoordinatesToSelectedMarker(string coordinates)
        {
            // The parsed marker goes through RefreshSelectedMarker, so the view is notified even
            // when the new marker equals the old one.
            await RefreshSelectedMarker(markerService.ParseCoordinatesStringToMarker(coordinates));
            string fullCoordinatesString = markerService.CreateFullCoordinatesString(SelectedMarker);
            SelectedMarkerAdded?.Invoke(this, fullCoordinatesString);
        }

        /// <summary>
        /// A category of 0 or less is stored but not copied to the selected marker. SetMarkers
        /// re-filters the markers already loaded and does not fetch again.
        /// </summary>
        public void ChangeCategory(long categoryId)
        {
            CategoryId = categoryId;
            if (SelectedMarker != null && CategoryId > 0)
            {
                SelectedMarker.CategoryId = CategoryId;
            }

            SetMarkers();
        }

        public Task RefreshFloorPlans(long? actualHierarchyId = null)
        {
            // Replaces a negative stored hierarchy id with a positive actual one; for example, -1
            // and 12 gives 12. A null on either side makes the lifted comparison false, so the id
            // is kept.
            if (hierarchyId < 0
                && actualHierarchyId > 0)
            {
                hierarchyId = actualHierarchyId;
            }

            RaisePropertyChanged("IsRotationLocked");
            // Forcing the refresh re-selects the plan, rebuilds its source and refetches its
            // markers.
            return FillFloorPlans(isForceRefresh: true);
        }

        public async Task RefreshFloorPlanMarkers(bool isForceRefresh = false)
        {
            await SetFloorPlanMarkers(isForceRefresh).ConfigureAwait(false);
            SetMarkers();
        }

        #endregion Public Methods

        #region Private Methods

        private async Task FillFloorPlans(bool isForceRefresh = false)
        {
            var floorPlansFromDb = await floorPlanService.GetAllWithAssignmentsAsync(projectId, hierarchyId).ConfigureAwait(false);
            // Sorted case-insensitively by file name, so "b.png" and "A.png" come out as "A.png",
            // "b.png". New wrapper objects are built on every load.
            FloorPlans = floorPlansFromDb
                .OrderBy(x => x.FileName, StringComparer.OrdinalIgnoreCase)
                .Select(x => new FloorPlanWithMarkers { FloorPlan = x }).ToList();
            // With no plans the NoFloorPlan error is shown and the selection cleared before any
            // source or marker work.
            if (!FloorPlans.Any())
            {
                ErrorDisplayData.InitializeErrorData(ErrorDisplayDataType.NoFloorPlan);
                SelectedFloorPlan = null;
                return;
            }

            await SetFloorPlan(isForceRefresh).ConfigureAwait(false);

            await SetSource(isForceRefresh).ConfigureAwait(false);

            await RefreshFloorPlanMarkers(isForceRefresh).ConfigureAwait(false);

            // The error state is cleared only after plan, source and markers have all been set.
            ErrorDisplayData.ResetErrorData();
        }

        private async Task SetFloorPlan(bool isForceRefresh)
        {
            // Selection priority: the penetration's plan, then the previously selected plan if it
            // is still listed, then the first assigned plan, then the first plan.
            if (IsNeedToSetFloorPlan(isForceRefresh))
            {
                if (Penetration != null)
                {
                    // This branch has no fallback, so a penetration without a matching plan leaves
                    // nothing selected.
                    SelectedFloorPlan = FloorPlans
                        .FirstOrDefault(x => x.FloorPlan.Id == Penetration.FloorPlanEntityId);
                }
                else if (SelectedFloorPlan?.FloorPlan != null
                    && FloorPlans.Any(x => x.FloorPlan.Id == SelectedFloorPlan?.FloorPlan.Id))
                {
                    // The match is by Id because the wrappers were rebuilt, so the old instance is
                    // no longer in the list.
                    SelectedFloorPlan = FloorPlans
                        .FirstOrDefault(x => x.FloorPlan.Id == SelectedFloorPlan?.FloorPlan.Id)
                        ?? FloorPlans.FirstOrDefault();
                }
                else
                {
                    SelectedFloorPlan =
                        FloorPlans.FirstOrDefault(x => x.FloorPlan.IsAssigned)
                        ?? FloorPlans.FirstOrDefault();
                }

                // Raised explicitly because the setter stays silent when the chosen plan equals
                // the current one.
                await RaisePropertyChanged(() => SelectedFloorPlan).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// True when the refresh is forced, when the current plan is no longer in the list
        /// (compared with FloorPlan.Equals), or when nothing is selected but plans exist.
        /// </summary>
        private bool IsNeedToSetFloorPlan(bool isForceRefresh)
        {
            return isForceRefresh
                || (SelectedFloorPlan != null
                    && FloorPlans.All(x => !SelectedFloorPlan.FloorPlan.Equals(x.FloorPlan)))
                || (SelectedFloorPlan == null
                    && FloorPlans.Any());
        }

        private async Task SetFloorPlanMarkers(bool isForceRefresh = false)
        {
            // Markers are cached on the plan wrapper and fetched only when forced or when the
            // cache is empty; Markers must not be null here.
            if (SelectedFloorPlan != null
                && (isForceRefresh || !SelectedFloorPlan.Markers.Any()))
            {
                // Markers are limited to the categories of the plan's project. The penetration id,
                // if any, is passed along to the marker query.
                var projectCategories = await projectsService.GetProjectCategoriesAsync(SelectedFloorPlan.FloorPlan.ProjectId).ConfigureAwait(false);

                // FloorPlan.Id.Value requires the selected plan to have an Id.
                SelectedFloorPlan.Markers = await markerService
                    .GetMarkersByFloorPlanIdAndHierarchyId(SelectedFloorPlan.FloorPlan.Id.Value, hierarchyId, projectCategories.Select(c => (long)c.CategoryId).ToList(), Penetration?.Id)
                    .ConfigureAwait(false);
            }
        }

        private async Task SetSource(bool isForceRefresh = false)
        {
            if (SelectedFloorPlan != null)
            {
                // Data is cached on the FloorPlan and rebuilt only when it is empty or the refresh
                // is forced.
                if (string.IsNullOrEmpty(SelectedFloorPlan.FloorPlan?.Data)
                    || isForceRefresh)
                {
                    // On Android, or for a tiled plan, Data is the full file path; otherwise it is
                    // the file content in base64. For example, a non-tiled plan on another
                    // platform gets base64 content.
                    var isAndroid = deviceInfoService.Platform == DevicePlatform.Android;
                    SelectedFloorPlan.FloorPlan.Data = isAndroid || IsTiledFloorPlan
                        ? localStorageProvider.GetFullPath(SelectedFloorPlan.FloorPlan.Path)
                        : localStorageProvider.GetFileInBase64(SelectedFloorPlan.FloorPlan.Path);
                }
            }

            // Raised even with nothing selected, so the view clears its source.
            await RaisePropertyChanged(() => SourceData).ConfigureAwait(false);
        }

        /// <summary>
        /// Picks the markers to show from the selected plan's cached markers, based on CategoryId,
        /// Penetration and SelectedMarker.
        /// </summary>
        private void SetMarkers()
        {
            List<Marker> filteredMarkers;
            if (SelectedFloorPlan == null)
            {
                filteredMarkers = new List<Marker>();
            }
            else if (CategoryId > 0 && (Penetration == null || SelectedMarker == null))
            {
                filteredMarkers = CategoryId > 0
                    ? SelectedFloorPlan.Markers.Where(x => x.CategoryId == CategoryId).ToList()
                    : SelectedFloorPlan.Markers;

                if (Penetration != null && !string.IsNullOrWhiteSpace(Penetration.QrCode))
                {
                    // When the penetration has a QR code, markers titled with its label are left
                    // out.
                    RemoveMarkersByTitle(filteredMarkers, Penetration.PenetrationLabel);
                }
            }
            else if (SelectedMarker != null && Penetration != null)
            {
                // Shows markers in the selected marker's category, minus those that share its
                // title. This is a copy, so the cache is not touched.
                filteredMarkers = SelectedFloorPlan.Markers.Where(x => x.CategoryId == SelectedMarker.CategoryId).ToList();
                RemoveMarkersByTitle(filteredMarkers, SelectedMarker.Title);
            }
            else
            {
                filteredMarkers = SelectedFloorPlan.Markers;
            }

            // Distinct drops duplicates by Marker equality. A new list is always produced, so the
            // Markers setter always raises a change.
            Markers = filteredMarkers?.Distinct().ToList() ?? new List<Marker>();
        }

        /// <summary>
        /// Shows the loader while navigating. A marker with Id 0 causes no navigation, and a null
        /// HierarchyId is sent as 0.
        /// </summary>
        public async Task NavigateToItemDetails(Marker marker)
        {
            navigationViewModel.IsLoaderVisible = true;

            if (marker.Id != 0)
            {
                await Task.Run(async () =>
                    await navigationViewModel.NavigateTo<ItemDetailsPageViewModel, ItemDetailsViewModelNavigationParameter>(
                        new ItemDetailsViewModelNavigationParameter
                        {
                            ProjectId = marker.ProjectId,
                            PenetrationId = marker.Id,
                            PenetrationLocalId = marker.LocalUniqueId,
                            HierarchyId = marker.HierarchyId.GetValueOrDefault(),
                            Rotation = Rotation
                        })
                );
            }

            navigationViewModel.IsLoaderVisible = false;
        }

        private void RemoveMarkersByTitle(List<Marker> markers, string title)
        {
            // A null list is ignored.
            markers?.RemoveAll(x => x.Title == title);
        }

        /// <summary>
        /// Setting null and raising the change before assigning the marker makes the view see a
        /// change even if the same marker is assigned again.
        /// </summary>
        private async Task RefreshSelectedMarker(Marker marker)
        {
            SelectedMarker = null;

            await Task.Run(async () => await RaisePropertyChanged(() => SelectedMarker));
            SelectedMarker = marker;
        }

        private void ToggleIsRotationLocked()
        {
            // Writes through to settings storage via the IsRotationLocked setter.
            IsRotationLocked = !IsRotationLocked;
        }

        #endregion Private Methods
    }
}
