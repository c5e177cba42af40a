/*
 * Shows each item of ItemsSource as a view built from ItemTemplate, stacked in a StackLayout
 * inside a ScrollView. Assigning ItemsSource rebuilds every child through SetItems and, if the
 * source raises collection change notifications, subscribes so later changes patch the children in
 * place. Tapping an item view or any nested child sets SelectedItem to that item's BindingContext.
 * The SelectedItem change handler then raises SelectedItemChanged and runs SelectedCommand.
 * Spacing and ListOrientation are plain properties that take effect only on the next full rebuild.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Input;
using Xamarin.Forms;

namespace RentaNia.ExtendedControls
{
    public class ExtendedScrollView : ContentView
    {
        #region Events

        public event EventHandler SelectedItemChanged;

        #endregion

        #region BindableProperties

        public static readonly BindableProperty SelectedCommandProperty =
            BindableProperty.Create("SelectedCommand",
                typeof(ICommand),
                typeof(ExtendedScrollView),
                null,
                BindingMode.OneWay,
                null,
                null,
                null,
                null);

        /// <summary>
        /// TwoWay binding; the change callback moves the collection subscription from the old
        /// source to the new one and rebuilds the children.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create("ItemsSource",
                typeof(IEnumerable),
                typeof(ExtendedScrollView),
                null,
                BindingMode.TwoWay,
                null,
                ItemsSourceChanged,
                null,
                null);

        /// <summary>
        /// Its change callback is how a tap becomes a SelectedItemChanged event and a
        /// SelectedCommand call.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create("SelectedItem",
                typeof(object),
                typeof(ExtendedScrollView),
                null,
                BindingMode.TwoWay,
                null,
                OnSelectedItemChanged);

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create("ItemTemplate",
                typeof(DataTemplate),
                typeof(ExtendedScrollView),
                null,
                BindingMode.OneWay,
                null,
                null);

        #endregion

        #region Members

        private readonly ScrollView scrollView;
        private readonly StackLayout itemsStackLayout;

        /// <summary>
        /// Tap command shared by every item view's gesture; a new instance is created on each full
        /// rebuild.
        /// </summary>
        private ICommand innerSelectedCommand;

        #endregion

        #region Constructors

        public ExtendedScrollView()
        {
            scrollView = new ScrollView();
            // BackgroundColor, Padding and Spacing are copied once here, while they still hold
            // their defaults, so later changes to them do not reach this layout; only Spacing is
            // reapplied, in SetItems.
            itemsStackLayout = new StackLayout 
            { 
                BackgroundColor = this.BackgroundColor, 
                Padding = this.Padding, 
                Spacing = this.Spacing,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            scrollView.BackgroundColor = this.BackgroundColor;
            scrollView.Content = itemsStackLayout;

            Content = scrollView;
        }

        #endregion

        #region Properties

        public double Spacing { get; set; }

        public ICommand SelectedCommand
        {
            get => (ICommand)GetValue(SelectedCommandProperty);
            set => SetValue(SelectedCommandProperty, value);
        }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public StackOrientation ListOrientation { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Full rebuild: clears all children and creates one view per item in source order. An
        /// empty source leaves the list empty, and a null source skips layout.
        /// </summary>
        protected virtual void SetItems()
        {
            itemsStackLayout.Children.Clear();
            itemsStackLayout.Spacing = this.Spacing;

            // Must be assigned before GetItemView runs, because each tap gesture captures this
            // reference.
            innerSelectedCommand = new Command<View>(InnerSelectedCommandExecute);


            itemsStackLayout.Orientation = ListOrientation;
            // Any orientation other than Horizontal scrolls vertically.
            scrollView.Orientation = ListOrientation == StackOrientation.Horizontal ? ScrollOrientation.Horizontal : ScrollOrientation.Vertical;


            if (ItemsSource != null)
            {
                foreach (var item in ItemsSource)
                {
                    itemsStackLayout.Children.Add(this.GetItemView(item));
                }

                itemsStackLayout.ForceLayout();
            }
        }

        /// <summary>
        /// Returns null when the template content is not a View. The gesture's CommandParameter is
        /// the root item view, so taps on nested children still resolve to this item.
        /// </summary>
        protected virtual View GetItemView(object item)
        {
            var view = ItemTemplate.CreateContent() as View;
            if (view != null)
            {
                view.BindingContext = item;

                var gesture = new TapGestureRecognizer
                {
                    Command = innerSelectedCommand,
                    CommandParameter = view
                };

                this.AddGesture(view, gesture);

                return view;
            }

            return null;
        }

        #endregion

        #region BindableProperties changed handlers

        private static void ItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (ExtendedScrollView)bindable;

            if (oldValue is INotifyCollectionChanged oldCollection)
            {
                oldCollection.CollectionChanged -= view.OnItemsSourceCollectionChanged;
            }

            if (newValue is INotifyCollectionChanged newCollection)
            {
                newCollection.CollectionChanged += view.OnItemsSourceCollectionChanged;
            }

            view.SetItems();
        }

        /// <summary>
        /// Static callback shared by all instances; the bindable argument identifies which control
        /// changed.
        /// </summary>
        private static void OnSelectedItemChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (ExtendedScrollView)bindable;

            // The reference comparison skips only a repeat of the same non-null item; a change to
            // or between nulls still raises the event and runs the command with null.
            if (newValue == oldValue && newValue != null)
            {
                return;
            }

            view.SelectedItemChanged?.Invoke(view, EventArgs.Empty);

            // The command runs only when it is set and CanExecute returns true for the new item.
            if (view.SelectedCommand?.CanExecute(newValue) == true)
            {
                view.SelectedCommand?.Execute(newValue);
            }
        }

        #endregion

        #region Private methods

        private void InnerSelectedCommandExecute(View view)
        {
            SelectedItem = view.BindingContext;
        }

        /// <summary>
        /// Adds the same recognizer to the view and recursively to every child of
        /// Layout&lt;View&gt; containers, so a tap anywhere inside an item selects it; children of
        /// other container types are not walked.
        /// </summary>
        private void AddGesture(View view, TapGestureRecognizer gesture)
        {
            view.GestureRecognizers.Add(gesture);

            if (view is Layout<View> layout)
            {
                foreach (var item in layout.Children)
                {
                    this.AddGesture(item, gesture);
                }
            }
        }

        private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A Reset carries no item details, so the whole list is rebuilt.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                SetItems();
                return;
            }

            if (e.OldItems != null)
            {
                // Removes the child at OldStartingIndex; for Replace and Move the new views are
                // then inserted below.
                itemsStackLayout.Children.RemoveAt(e.OldStartingIndex);
            }

            if (e.NewItems != null)
            {
                // Consecutive new items go to consecutive positions. For example, with 3 children,
                // a start index of 3 inserts at the end, while -1 or 5 falls through to Add and
                // appends.
                var index = e.NewStartingIndex;
                foreach (var item in e.NewItems)
                {
                    if (index >= 0 && index <= itemsStackLayout.Children.Count)
                    {
                        itemsStackLayout.Children.Insert(index++, this.GetItemView(item));
                    }
                    else
                    {
                        itemsStackLayout.Children.Add(this.GetItemView(item));
                    }
                }
            }
        }

        #endregion
    }
}
