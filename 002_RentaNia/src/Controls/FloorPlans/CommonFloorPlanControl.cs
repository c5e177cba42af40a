/*
 * Provides an abstract base view whose inputs are a map source string, a single marker, a marker
 * list and a tap-navigation flag, each held as a bindable property. Any assignment, by binding or
 * by the wrapper setters, goes through SetValue, then the matching static change callback, then a
 * virtual hook that does nothing here, so derived controls decide how each change is shown.
 */
using System.Collections.Generic;
using Models.Helpers;
using Xamarin.Forms;

namespace RentaNia.Controls.FloorPlans
{
    public abstract class CommonFloorPlanControl : ContentView
    {
        /// <summary>
        /// One-way by default, so values flow from the binding source into the control; with the
        /// null default no map is set until one is bound.
        /// </summary>
        public static readonly BindableProperty MapSourceProperty = BindableProperty.Create(
            propertyName: "MapSource",
            returnType: typeof(string),
            declaringType: typeof(CommonFloorPlanControl),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay,
            validateValue: null,
            propertyChanged: MapSourceChanged);

        public static readonly BindableProperty MarkerProperty = BindableProperty.Create(
            propertyName: "Marker",
            returnType: typeof(Marker),
            declaringType: typeof(CommonFloorPlanControl),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay,
            validateValue: null,
            propertyChanged: MarkerChanged);

        /// <summary>
        /// The change callback runs only when a different value is assigned, so adding or removing
        /// items in the same List instance does not reach OnMarkersChanged; assign a new list to
        /// trigger it.
        /// </summary>
        public static readonly BindableProperty MarkersProperty = BindableProperty.Create(
            propertyName: "Markers",
            returnType: typeof(List<Marker>),
            declaringType: typeof(CommonFloorPlanControl),
            defaultValue: new List<Marker>(),
            defaultBindingMode: BindingMode.OneWay,
            validateValue: null,
            propertyChanged: MarkersChanged);

        /// <summary>
        /// Defaults to false, so tap navigation stays off until a binding or caller sets it to
        /// true.
        /// </summary>
        public static readonly BindableProperty IsAbleNavigateToDetailsByTapProperty = BindableProperty.Create(
            propertyName: "IsAbleNavigateToDetailsByTap",
            returnType: typeof(bool),
            declaringType: typeof(CommonFloorPlanControl),
            defaultValue: false,
            defaultBindingMode: BindingMode.OneWay,
            validateValue: null,
            propertyChanged: IsAbleNavigateToDetailsByTapChanged);

        public CommonFloorPlanControl()
        {
        }

        public string MapSource
        {
            get => (string)GetValue(MapSourceProperty);
            set => SetValue(MapSourceProperty, value);
        }

        public Marker Marker
        {
            get => (Marker)GetValue(MarkerProperty);
            set => SetValue(MarkerProperty, value);
        }

        public List<Marker> Markers
        {
            get => (List<Marker>)GetValue(MarkersProperty);
            set => SetValue(MarkersProperty, value);
        }

        public bool IsAbleNavigateToDetailsByTap
        {
            get => (bool)GetValue(IsAbleNavigateToDetailsByTapProperty);
            set => SetValue(IsAbleNavigateToDetailsByTapProperty, value);
        }

        /// <summary>
        /// The as-cast with ?. makes the callback do nothing for any other bindable type, and the
        /// old and new values are dropped because the hook reads the property itself.
        /// </summary>
        private static void MapSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as CommonFloorPlanControl)?.OnMapSourceChanged();
        }

        private static void MarkersChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as CommonFloorPlanControl)?.OnMarkersChanged();
        }

        private static void MarkerChanged(BindableObject bindable, object oldvalue, object newValue)
        {
            (bindable as CommonFloorPlanControl)?.OnMarkerChanged();
        }

        private static void IsAbleNavigateToDetailsByTapChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            (bindable as CommonFloorPlanControl)?.OnIsAbleNavigateToDetailsByTapChanged();
        }

        /// <summary>
        /// Runs after the new value is stored, so an override reading MapSource already sees the
        /// updated string.
        /// </summary>
        protected virtual void OnMapSourceChanged()
        {
        }

        protected virtual void OnMarkersChanged()
        {
        }

        protected virtual void OnMarkerChanged()
        {
        }

        protected virtual void OnIsAbleNavigateToDetailsByTapChanged()
        {
        }
    }
}
