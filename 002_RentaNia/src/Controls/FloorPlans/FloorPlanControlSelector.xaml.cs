/*
 * Hosts one floor plan view inside ContentView and swaps between a tiled and a plain floor plan
 * control to match the bound FloorPlanViewModel. The constructor resolves logging and metrics from
 * the MvvmCross container and shows a tiled control first. When the binding context or map source
 * changes, the hosted view is bound to the view model. On a map source change the view is replaced
 * only when its type no longer matches IsTiledFloorPlan, and the old bindings are removed before
 * the new view is wired and shown. Exceptions in setup and rebinding are caught, logged and
 * tracked rather than rethrown.
 */
using ViewModels.SubViewModels;
using Elteza.Metrics.Common;
using MvvmCross;
using MvvmCross.Logging;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls.FloorPlans
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FloorPlanControlSelector : CommonFloorPlanControl
    {
        /// <summary>
        /// Both fields stay null if resolution throws, and metrics also stays null when resolving
        /// log fails, which is why every use goes through the null-conditional operator.
        /// </summary>
        private readonly IMvxLog log;
        private readonly IMetrics metrics;


        public FloorPlanControlSelector()
        {
            try
            {
                log = Mvx.IoCProvider.Resolve<IMvxLog>();
                metrics = Mvx.IoCProvider.Resolve<IMetrics>();
                InitializeComponent();

                // The tiled control is the default until OnMapSourceChanged finds which kind the
                // view model wants.
                ContentView.Content = new TiledFloorPlanControl();
            }
            catch (Exception exception)
            {
                log?.ErrorException("Failed floorPlan selector control initialization", exception);
                metrics?.TrackError("Error Init Floor PlanSelectorControl", null, exception);
            }
        }


        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Content is null if the constructor threw before assigning it, and rebinding is
            // skipped then.
            if (BindingContext is FloorPlanViewModel viewModel && ContentView.Content != null)
            {
                SetBindingsForView(ContentView.Content, viewModel);
            }
        }

        protected override void OnMapSourceChanged()
        {
            base.OnMapSourceChanged();

            if (!(BindingContext is FloorPlanViewModel viewModel))
            {
                log?.Error("Failed floorPlan selector control initialization");
                metrics?.TrackError("Error Init Floor PlanSelectorControl", null, null);
                return;
            }
            // The right kind of control is already shown, so it keeps its bindings; for example,
            // IsTiledFloorPlan true with the default tiled control returns here.
            if (viewModel.IsTiledFloorPlan && ContentView.Content is TiledFloorPlanControl || !viewModel.IsTiledFloorPlan && ContentView.Content is FloorPlanControl)
                return;

            // The outgoing view's bindings are detached before it is replaced.
            RemoveBindings();

            View view;
            if (viewModel.IsTiledFloorPlan)
            {
                log?.Info("TiledFloorPlanControl initialized from selector");
                view = new TiledFloorPlanControl();
            }
            else
            {
                log?.Info("FloorPlanControl initialized from selector");
                view = new FloorPlanControl();
            }
            SetBindingsForView(view, viewModel);

            ContentView.Content = view;
        }


        private void SetBindingsForView(View view, FloorPlanViewModel vm)
        {
            try
            {
                // These paths resolve against the view model assigned below, while the tap flag
                // binds to this selector's own property, so the hosted view follows whatever is
                // set on the selector.
                view.SetBinding(MapSourceProperty, "SourceData");
                view.SetBinding(MarkersProperty, "Markers");
                view.SetBinding(MarkerProperty, "SelectedMarker");
                view.BindingContext = vm;
                var bindingNavigateToDetailsByTap = new Binding(nameof(IsAbleNavigateToDetailsByTap), source: this);
                view.SetBinding(IsAbleNavigateToDetailsByTapProperty, bindingNavigateToDetailsByTap);
            }
            catch (Exception exception)
            {
                log?.Error("Failed floorPlan selector control initialization");
                metrics?.TrackError("Error Init Floor PlanSelectorControl", null, exception);
            }
        }

        private void RemoveBindings()
        {
            try
            {
                // This clears the same four properties that SetBindingsForView binds.
                ContentView.Content?.RemoveBinding(MapSourceProperty);
                ContentView.Content?.RemoveBinding(MarkersProperty);
                ContentView.Content?.RemoveBinding(MarkerProperty);
                ContentView.Content?.RemoveBinding(IsAbleNavigateToDetailsByTapProperty);
            }
            catch (Exception exception)
            {
                log?.Error("Failed floorPlan selector control initialization");
                metrics?.TrackError("Error Init Floor PlanSelectorControl", null, exception);
            }
        }
    }
}
