/*
 * Mirrors two bindable values onto an inner picker, `categoryPicker`, and a label, `pickerLabel`,
 * and exposes the inner picker's open command to outside bindings. Items passed to
 * `CategoryItemsSource` go straight to the inner picker. A new `CategorySelectedItem` is applied
 * only when it is already in that list. For this reason the source must be bound before the
 * selection: a selection that arrives first is dropped and is not retried later.
 */
using System.Collections;
using ViewModels.SubViewModels.ItemsViewModel;
using MvvmCross.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TruncatedCategoryPicker : ContentView
    {
        /// <summary>
        /// Any value that is not an `IList` reaches the inner picker as null.
        /// </summary>
        public static readonly BindableProperty CategoryItemsSourceProperty =
            BindableProperty.Create(propertyName: nameof(CategoryItemsSource), returnType: typeof(IList),
                declaringType: typeof(TruncatedCategoryPicker), defaultValue: default(IList),
                defaultBindingMode: BindingMode.OneWay, propertyChanged: OnSourceChanged);

        public IList CategoryItemsSource
        {
            get => (IList) GetValue(CategoryItemsSourceProperty);
            set => SetValue(CategoryItemsSourceProperty, value);
        }

        /// <summary>
        /// The binding is two-way by default, but the handler shown here only pushes values into
        /// the inner controls.
        /// </summary>
        public static readonly BindableProperty CategorySelectedItemProperty =
            BindableProperty.Create(propertyName: nameof(CategorySelectedItem), returnType: typeof(object),
                declaringType: typeof(TruncatedCategoryPicker), defaultValue: default(object),
                defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnSelectedItemChanged);

        public object CategorySelectedItem
        {
            get => GetValue(CategorySelectedItemProperty);
            set => SetValue(CategorySelectedItemProperty, value);
        }

        public static BindableProperty OpenCommandProperty = BindableProperty.Create(nameof(OpenCommand),
            typeof(MvxCommand), typeof(TruncatedCategoryPicker),
            propertyChanging: null);

        public MvxCommand OpenCommand
        {
            get => (MvxCommand) GetValue(OpenCommandProperty);
            set => SetValue(OpenCommandProperty, value);
        }

        public TruncatedCategoryPicker()
        {
            InitializeComponent();
            // This must run after `InitializeComponent` creates `categoryPicker`. The command is
            // copied once, so if the inner picker later replaces its command, that change is not
            // followed.
            OpenCommand = categoryPicker.OpenCommand;
        }

        private static void OnSelectedItemChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (bindable is TruncatedCategoryPicker page)
            {
                // A null value or a non-category value leaves the earlier picker selection and
                // label text as they were.
                if (newvalue is ItemCategoryViewModel selectedCategory &&
                    IsAbleToChangeSelectedItem(page, selectedCategory))
                {
                    page.categoryPicker.SelectedItem = selectedCategory;
                    page.pickerLabel.Text = selectedCategory.CategoryName;
                }
            }
        }

        private static void OnSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is TruncatedCategoryPicker page)
            {
                page.categoryPicker.ItemsSource = newValue as IList;
            }
        }

        private static bool IsAbleToChangeSelectedItem(TruncatedCategoryPicker control,
            ItemCategoryViewModel selectedCategory)
        {
            // A null or empty list rejects every category. Otherwise `Contains` decides membership
            // using the list's own equality rules.
            return control.categoryPicker.ItemsSource != null &&
                   control.categoryPicker.ItemsSource.Count > 0 &&
                   control.categoryPicker.ItemsSource.Contains(selectedCategory);
        }
    }
}
