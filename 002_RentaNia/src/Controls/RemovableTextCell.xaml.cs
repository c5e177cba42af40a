/*
 * A list cell shows a title, an optional detail line and a tap action that Xamarin.Forms bindings
 * set through three bindable properties. Each property's change callback copies the new value
 * straight into the named child elements, so the visuals update only when a value changes. The
 * detail line is hidden when its text is blank, and showing it raises CellChanged.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RemovableTextCell : ViewCell
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create("Title", typeof(string), typeof(RemovableTextCell), null,
                                                                                      BindingMode.OneWay, null, TitlePropertyChanged);

        public static readonly BindableProperty DetailProperty = BindableProperty.Create("Detail", typeof(string), typeof(RemovableTextCell), null,
                                                                                         BindingMode.OneWay, null, DetailPropertyChanged);

        public static readonly BindableProperty RemoveCommandProperty = BindableProperty.Create("RemoveCommand", typeof(ICommand), typeof(RemovableTextCell), null, 
                                                                                                 BindingMode.OneWay, null, 
                                                                                                 RemoveCommandPropertyChanged);
        /// <summary>
        /// Raised with null event args, and only after a Detail change that leaves the detail label
        /// visible.
        /// </summary>
        public event EventHandler CellChanged;

        public RemovableTextCell()
        {
            // Builds the title, detail and TapGestureRecognizer elements that the static change
            // callbacks write into.
            InitializeComponent();
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public string Detail
        {
            get { return (string)GetValue(DetailProperty); }
            set { SetValue(DetailProperty, value); }
        }

        public ICommand RemoveCommand
        {
            get { return (ICommand)GetValue(RemoveCommandProperty); }
            set { SetValue(RemoveCommandProperty, value); }
        }

        static void DetailPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var cell = bindable as RemovableTextCell;

            if (cell != null)
            {
                // Null becomes an empty string, so a cleared Detail hides the label rather than
                // showing stale text.
                var detailValue = newValue != null ? newValue.ToString() : string.Empty;

                cell.detail.Text = detailValue;
                cell.detail.IsVisible = !string.IsNullOrWhiteSpace(detailValue);

                // For example, setting Detail to "Paid" raises the event, while setting it to "  "
                // hides the label and raises nothing.
                if(cell.CellChanged != null && cell.detail.IsVisible)
                {
                    cell.CellChanged(cell, null);
                }
            }
        }

        static void TitlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var cell = bindable as RemovableTextCell;

            if (cell != null)
            {
                cell.title.Text = newValue != null ? newValue.ToString() : string.Empty;
            }
        }

        static void RemoveCommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            RemovableTextCell listTextCell = bindable as RemovableTextCell;
            // The `as` cast turns any non-ICommand value, including null, into null, which clears
            // the tap command.
            listTextCell.TapGestureRecognizer.Command = newValue as ICommand;
        }
    }
}
