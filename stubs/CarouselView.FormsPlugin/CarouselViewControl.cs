// Stands in for CarouselView.FormsPlugin.Abstractions' CarouselViewControl: slides from ItemsSource through ItemTemplate, the one at Position shown.
using System.Collections;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace CarouselView.FormsPlugin.Abstractions
{
    public enum CarouselViewOrientation
    {
        Horizontal,
        Vertical
    }

    // Headless there is no swiping: the slide at Position is built from ItemTemplate (its
    // BindingContext the item) and held as Content; a Position outside the items shows nothing.
    public class CarouselViewControl : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(CarouselViewControl), null, propertyChanged: OnItemsSourceChanged);

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(CarouselViewControl), null, propertyChanged: OnSlideChanged);

        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create(nameof(Position), typeof(int), typeof(CarouselViewControl), 0, BindingMode.TwoWay, propertyChanged: OnSlideChanged);

        /// <summary>
        /// Only stored here, with no pager to page along it, while the plug-in pages its slides
        /// along this axis.
        /// </summary>
        public static readonly BindableProperty OrientationProperty =
            BindableProperty.Create(nameof(Orientation), typeof(CarouselViewOrientation), typeof(CarouselViewControl), CarouselViewOrientation.Horizontal);

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public int Position
        {
            get => (int)GetValue(PositionProperty);
            set => SetValue(PositionProperty, value);
        }

        public CarouselViewOrientation Orientation
        {
            get => (CarouselViewOrientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var carousel = (CarouselViewControl)bindable;
            if (oldValue is INotifyCollectionChanged oldItems)
                oldItems.CollectionChanged -= carousel.OnItemsChanged;
            if (newValue is INotifyCollectionChanged newItems)
                newItems.CollectionChanged += carousel.OnItemsChanged;
            carousel.ShowSlide();
        }

        private static void OnSlideChanged(BindableObject bindable, object oldValue, object newValue) => ((CarouselViewControl)bindable).ShowSlide();

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => ShowSlide();

        private void ShowSlide()
        {
            object item = null;
            var found = false;
            if (ItemsSource != null && Position >= 0)
            {
                var index = 0;
                foreach (var candidate in ItemsSource)
                {
                    if (index++ == Position)
                    {
                        item = candidate;
                        found = true;
                        break;
                    }
                }
            }
            if (!found || ItemTemplate == null)
            {
                Content = null;
                return;
            }
            var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
            var view = template.CreateContent() as View;
            if (view != null)
                view.BindingContext = item;
            Content = view;
        }
    }
}
