using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RentaNia.Extensions.WebView.Enumerations;
using ViewModels.SubViewModels;
using Models.Helpers;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls.FloorPlans
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FloorPlanControl : CommonFloorPlanControl
    {
        /// <summary>
        /// Indicates if the floor plan is loaded using javascript.
        /// </summary>
        private bool isLoaded;

        public FloorPlanControl()
        {
            InitializeComponent();

            WebContent.OnContentLoaded += OnWebContentLoaded;
            // These names must match the callbacks the page invokes. The string argument comes
            // from the page.
            WebContent.AddLocalCallback("onMapLoaded", async (str) =>
            {
                await OnMapLoaded();
            });
            WebContent.AddLocalCallback("setCoordinatesToSelectedMarker", async (coordinates) =>
            {
                await SetCoordinatesToSelectedMarker(coordinates);
            });
            WebContent.AddLocalCallback("navigateTo", async (markerInfoEncoded) =>
            {
                await NavigateTo(markerInfoEncoded);
            });

            // The control starts unloaded so the loader shows until the page calls onMapLoaded.
            SetLoadedState(false);
        }

        #region Override Methods
        /// <summary>
        /// Is called when MapSource property change was Triggered.
        /// The source property must change the source of the webView content.
        /// </summary>
        protected override void OnMapSourceChanged()
        {
            base.OnMapSourceChanged();

            // A new source reloads the page. Markers and the selection are restored through
            // OnWebContentLoaded and OnMapLoaded.
            PageRefresh();
        }

        /// <summary>
        /// Is called when Markers property change was Triggered.
        /// The source property must set to the webView the markers.
        /// </summary>
        protected async override void OnMarkersChanged()
        {
            base.OnMarkersChanged();

            // If the page still answers, the markers are replaced in place. Otherwise a reload
            // runs, and OnMapLoaded sends the markers once the map reports it is ready.
            if (await CheckIfPageLoaded())
            {
                await SetMarkers();
                return;
            }

            PageRefresh();
        }

        /// <summary>
        /// Is called when Marker property change was Triggered.
        /// </summary>
        protected async override void OnMarkerChanged()
        {
            base.OnMarkerChanged();

            // A selection made before the map is loaded is not sent here. OnMapLoaded applies
            // fpvm.SelectedMarker afterwards.
            if (isLoaded)
            {
                if (Marker == null)
                    await RemoveMarker();
                else await SetSelectedItemMarker(Marker);
            }
        }
        #endregion

        #region WebView methods
        /// <summary>
        /// Is called when the webview content finish loading.
        /// </summary>
        /// <param name="sender">The object that trigger the event.</param>
        /// <param name="e">Base class for Types used to pass data in events.</param>
        private void OnWebContentLoaded(object sender, EventArgs e)
        {
            // Nothing is sent when there is no selected plan or its data is empty. The loader then
            // stays visible as long as MapSource is set.
            if (BindingContext is FloorPlanViewModel fpvm && fpvm.SelectedFloorPlan != null)
            {
                if (!string.IsNullOrEmpty(fpvm.SelectedFloorPlan.FloorPlan?.Data))
                {
                    ChangeFloorPlan(fpvm.SelectedFloorPlan.FloorPlan);
                }
            }
        }

        /// <summary>
        /// A method for serialize the floorplan to a json format
        /// and sends the json to the webView content.
        /// </summary>
        /// <param name="source">The floorplan that must be sent to the web view content.</param>
        private async void ChangeFloorPlan(FloorPlanInfo source)
        {
            if (source != null)
                await WebContent.InjectJavascriptAsync($"setMapSource({JsonConvert.SerializeObject(JsonConvert.SerializeObject(source))})");
        }

        /// <summary>
        /// Is called when the map javascript is loaded in the webview
        /// it sets all the initial stuff that is needed for this control.
        /// </summary>
        /// <returns>A <see cref="Task"/> object that represents the initialization of the map.</returns>
        private async Task OnMapLoaded()
        {
            // This must run before SetMarkers, which does nothing while isLoaded is false.
            SetLoadedState(true);

            await WebContent.InjectJavascriptAsync($"setIsAbleNavigateToDetailsByTap({JsonConvert.SerializeObject(IsAbleNavigateToDetailsByTap)})");

            var bindingContext = BindingContext;

            if (bindingContext is FloorPlanViewModel fpvm)
            {
                await SetMarkers();

                if (fpvm.SelectedFloorPlan != null)
                {
                    // The selected marker is sent only when the floor plan has data.
                    if (!string.IsNullOrEmpty(fpvm.SelectedFloorPlan.FloorPlan?.Data) && fpvm.SelectedMarker != null)
                    {
                        await SetSelectedItemMarker(fpvm.SelectedMarker);
                    }
                }
            }
        }

        /// <summary>
        /// Gets a list of markers using viewModel data.
        /// </summary>
        /// <returns>A list of <see cref="Marker"/>.</returns>
        private List<Marker> GetMarkers()
        {
            var markers = new List<Marker>();

            if (BindingContext is FloorPlanViewModel fpvm)
            {
                // Without a FloorPlanViewModel the list stays empty, so setMarkers receives an
                // empty array.
                markers = fpvm.Markers;
            }

            return markers;
        }

        /// <summary>
        /// Sets the markers to the webView for be shown in the map.
        /// </summary>
        private async Task SetMarkers()
        {
            if (isLoaded)
            {
                var markers = GetMarkers();

                // Existing markers are cleared first so a changed marker list does not leave stale
                // markers on the map.
                await WebContent.InjectJavascriptAsync($"removeMarkers()");
                await WebContent.InjectJavascriptAsync($"setMarkers({JsonConvert.SerializeObject(markers)})");
            }
        }

        /// <summary>
        /// Sets the coordinate of <see cref="FloorPlanViewModel.SelectedMarker"/> that is called on user remarks the SelectedMarker on map.
        /// </summary>
        /// <param name="coordinates">The coordinates received from the webView content.</param>
        private async Task SetCoordinatesToSelectedMarker(string coordinates)
        {
            if (BindingContext is FloorPlanViewModel fpvm)
            {
                await fpvm.SetCoordinatesToSelectedMarker(coordinates);
            }
        }

        /// <summary>
        /// Sends a marker that is called when user taps on a marker.
        /// </summary>
        /// <param name="marker">Marker that was tapped.</param>
        /// <returns>A <see cref="Task"/> object that represents the call to be injected in the webview.</returns>
        private Task SetSelectedItemMarker(Marker marker)
        {
            return WebContent.InjectJavascriptAsync($"setSelectedItemMarker({JsonConvert.SerializeObject(marker)})");
        }

        /// <summary>
        /// Calls the remove of the SelectedItemMarker.
        /// </summary>
        /// <returns>A <see cref="Task"/> object that represents the call to be injected in the webview.</returns>
        private Task RemoveMarker()
        {
            return WebContent.InjectJavascriptAsync($"removeSelectedItemMarker()");
        }

        /// <summary>
        /// Check if the webView content loaded inside the FloorPlanControl.
        /// </summary>
        /// <returns>A <see cref="Task"/> whose result indicates if the page is loaded.</returns>
        private async Task<Boolean> CheckIfPageLoaded()
        {
            // Any non-blank result counts as loaded. A null, empty or whitespace reply makes
            // OnMarkersChanged reload the whole page.
            return !string.IsNullOrWhiteSpace(await WebContent.InjectJavascriptAsync($"checkIfPageLoaded()"));
        }

        /// <summary>
        /// Puts the page to loading state and refresh the webView content.
        /// </summary>
        private void PageRefresh()
        {
            SetLoadedState(false);
            WebContent.Refresh();
        }

        /// <summary>
        /// Retrieves the marker item from the object and navigates to its details.
        /// </summary>
        /// <param name="markerInfoEncoded">Object serialized as json and url encoded.</param>
        /// <returns>A <see cref="Task"/> object that represents the navigation action.</returns>
        private async Task NavigateTo(string markerInfoEncoded)
        {
            if (BindingContext is FloorPlanViewModel fpvm)
            {
                // The payload is URL-decoded before it is parsed as JSON.
                var marker = JsonConvert.DeserializeObject<Marker>(System.Web.HttpUtility.UrlDecode(markerInfoEncoded));

                await fpvm.NavigateToItemDetails(marker);
            }
        }

        /// <summary>
        /// Set if the page is loaded or not.
        /// The method also puts the loader ui visible and disabled according to the loaded state.
        /// </summary>
        /// <param name="loaded">Indicates if the page is loaded.</param>
        private void SetLoadedState(bool loaded)
        {
            // The loader is shown only while unloaded and a MapSource exists. With an empty
            // MapSource it stays hidden even before loading.
            var isLoaderVisible = !loaded && !string.IsNullOrEmpty(MapSource);

            // The view changes are queued to the main thread, but isLoaded below is updated at
            // once, before they run.
            Device.BeginInvokeOnMainThread(() =>
            {
                LoaderContentView.IsVisible = isLoaderVisible;
                LoadingIndicator.IsRunning = isLoaderVisible;
            });

            isLoaded = loaded;
        }
        #endregion
    }
}
