/*
 * Rebuilds every dot image from scratch whenever one of its bindable properties changes or the
 * bound collection reports a change. OnItemsSourceChanged moves the CollectionChanged subscription
 * from the old collection to the new one, so only the current source triggers rebuilds. Each
 * rebuild clears Children, enumerates ItemsSource and adds one Image per item, comparing the
 * running index with Position.
 */
using System.Collections;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace RentaNia.ExtendedControls
{
    /// <summary>
    /// The row of page dots under a carousel: one image per item of ItemsSource, SelectedIndicator
    /// for the item at Position and DefaultIndicator for the others.
    /// </summary>
    public class CarouselIndictorsControl : StackLayout
    {
        public static readonly BindableProperty IndicatorHeightProperty =
            BindableProperty.Create(nameof(IndicatorHeight), typeof(double), typeof(CarouselIndictorsControl), 0d, propertyChanged: OnIndicatorsChanged);

        public static readonly BindableProperty IndicatorWidthProperty =
            BindableProperty.Create(nameof(IndicatorWidth), typeof(double), typeof(CarouselIndictorsControl), 0d, propertyChanged: OnIndicatorsChanged);

        public static readonly BindableProperty DefaultIndicatorProperty =
            BindableProperty.Create(nameof(DefaultIndicator), typeof(ImageSource), typeof(CarouselIndictorsControl), null, propertyChanged: OnIndicatorsChanged);

        public static readonly BindableProperty SelectedIndicatorProperty =
            BindableProperty.Create(nameof(SelectedIndicator), typeof(ImageSource), typeof(CarouselIndictorsControl), null, propertyChanged: OnIndicatorsChanged);

        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create(nameof(Position), typeof(int), typeof(CarouselIndictorsControl), 0, propertyChanged: OnIndicatorsChanged);

        /// <summary>
        /// This property alone has its own callback, because besides rebuilding it must move the
        /// collection subscription.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(CarouselIndictorsControl), null, propertyChanged: OnItemsSourceChanged);

        public CarouselIndictorsControl()
        {
            Orientation = StackOrientation.Horizontal;
            HorizontalOptions = LayoutOptions.Center;
        }

        public double IndicatorHeight
        {
            get { return (double)GetValue(IndicatorHeightProperty); }
            set { SetValue(IndicatorHeightProperty, value); }
        }

        public double IndicatorWidth
        {
            get { return (double)GetValue(IndicatorWidthProperty); }
            set { SetValue(IndicatorWidthProperty, value); }
        }

        public ImageSource DefaultIndicator
        {
            get { return (ImageSource)GetValue(DefaultIndicatorProperty); }
            set { SetValue(DefaultIndicatorProperty, value); }
        }

        public ImageSource SelectedIndicator
        {
            get { return (ImageSource)GetValue(SelectedIndicatorProperty); }
            set { SetValue(SelectedIndicatorProperty, value); }
        }

        public int Position
        {
            get { return (int)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (CarouselIndictorsControl)bindable;
            // Unsubscribing stops a replaced collection from still rebuilding this control. It
            // also drops the reference that the event handler keeps from that collection to the
            // control.
            if (oldValue is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= control.OnItemsChanged;
            // Only collections that raise CollectionChanged give live updates. A plain list or
            // array is enumerated when it is assigned and again whenever another property changes,
            // but adding to it later shows nothing.
            if (newValue is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += control.OnItemsChanged;
            control.BuildIndicators();
        }

        private static void OnIndicatorsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CarouselIndictorsControl)bindable).BuildIndicators();
        }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            BuildIndicators();
        }

        private void BuildIndicators()
        {
            // Clearing first means a null ItemsSource leaves no dots, and no image from a previous
            // build survives.
            Children.Clear();
            if (ItemsSource == null)
                return;
            var index = 0;
            // Example: Position 2 over five items gives the third image SelectedIndicator. If
            // Position is negative or not less than the item count, every dot gets
            // DefaultIndicator.
            foreach (var item in ItemsSource)
            {
                Children.Add(new Image
                {
                    Source = index == Position ? SelectedIndicator : DefaultIndicator,
                    HeightRequest = IndicatorHeight,
                    WidthRequest = IndicatorWidth
                });
                index++;
            }
        }
    }
}
