/*
 * Renders a list row with a title, an optional detail line, an optional linked-text block, a
 * tappable command and an action arrow. Each value is a bindable property whose static change
 * callback copies the new value into an element built by InitializeComponent. Detail and linked
 * text hide their elements when blank, and CellChanged is raised only when a detail becomes
 * visible.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Windows.Input;

namespace RentaNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AttributeTextCell : ViewCell
    {
        /// <summary>
        /// The string and command properties bind one way, so edits inside the cell never flow back
        /// to the binding source.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
             BindableProperty.Create("Title", typeof(string), typeof(AttributeTextCell), defaultBindingMode: BindingMode.OneWay, propertyChanged: TitlePropertyChanged);
        public static readonly BindableProperty DetailProperty =
             BindableProperty.Create("Detail", typeof(string), typeof(AttributeTextCell), defaultBindingMode: BindingMode.OneWay, propertyChanged: DetailPropertyChanged);
        public static readonly BindableProperty LinkedTextProperty =
             BindableProperty.Create("LinkedText", typeof(string), typeof(AttributeTextCell), defaultBindingMode: BindingMode.OneWay, propertyChanged: LinkedTextPropertyChanged);
        public static readonly BindableProperty CommandProperty =
             BindableProperty.Create("Command", typeof(ICommand), typeof(AttributeTextCell), defaultBindingMode: BindingMode.OneWay, propertyChanged: CommandPropertyChanged);
        
        /// <summary>
        /// Raised with the cell as sender and null event args whenever Detail is set to non-blank
        /// text; clearing the detail does not raise it.
        /// </summary>
        public event EventHandler CellChanged;
        
        public AttributeTextCell()
        {
            // Creates the title, detail, linked-text, arrow and tap-recognizer elements that every
            // property callback writes into, so it must run before any of those callbacks.
            InitializeComponent();
        }

        public string Title
        {
            get
            {
                return (string)GetValue(TitleProperty);
            }
            set
            {
                SetValue(TitleProperty, value);
            }
        }

        public string Detail
        {
            get
            {
                return (string)GetValue(DetailProperty);
            }
            set
            {
                SetValue(DetailProperty, value);
            }
        }

        public string LinkedText
        {
            get
            {
                return (string)GetValue(LinkedTextProperty);
            }
            set
            {
                SetValue(LinkedTextProperty, value);
            }
        }

        public ICommand Command
        {
            get
            {
                return (ICommand)GetValue(CommandProperty);
            }
            set
            {
                SetValue(CommandProperty, value);
            }
        }
        /// <summary>
        /// Defaults to true, unlike the other properties, which have no default value.
        /// </summary>
        public static readonly BindableProperty IsVisibleActionArrowProperty =
             BindableProperty.Create("IsVisibleActionArrow", typeof(bool), typeof(AttributeTextCell), defaultValue: true, propertyChanged: IsVisibleActionArrowPropertyChanged);
        public bool IsVisibleActionArrow
        {
            get
            {
                return (bool)GetValue(IsVisibleActionArrowProperty);
            }
            set
            {
                SetValue(IsVisibleActionArrowProperty, value);
            }
        }
        private static void DetailPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var cell = bindable as AttributeTextCell;
            if (cell != null)
            {
                // Null becomes an empty string, and whitespace-only text such as "  " is still
                // assigned to the label but hides it.
                var newText = newValue == null ? string.Empty : newValue.ToString();
                cell.detail.Text = newText;
                cell.detail.IsVisible = !string.IsNullOrWhiteSpace(newText);
                // Checked after the visibility update, so the event fires only for visible detail:
                // setting "Paid" raises it, while setting null or "" does not.
                if (cell.CellChanged != null && cell.detail.IsVisible)
                    cell.CellChanged(cell, null);
            }
        }

        private static void LinkedTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            AttributeTextCell cell = bindable as AttributeTextCell;
            if (cell != null)
            {
                var newText = newValue == null ? string.Empty : newValue.ToString();
                // The whole linked stack is hidden for blank text such as null or " ", not just
                // its label.
                cell.linkedStack.IsVisible = !string.IsNullOrWhiteSpace(newText);
                cell.linkedLabel.Text = newText;
            }
        }

        private static void TitlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            AttributeTextCell cell = bindable as AttributeTextCell;
            if (cell != null)
            {
                // Null maps to an empty string, so the title label is cleared rather than given
                // null.
                cell.title.Text = newValue == null ? string.Empty : newValue.ToString();
            }
        }

        private static void CommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            AttributeTextCell cell = bindable as AttributeTextCell;
            if (cell != null)
            {
                // A null value or one that is not an ICommand sets the recognizer's command to
                // null.
                cell.TapGestureRecognizer.Command = newValue as ICommand;
            }
        }
        private static void IsVisibleActionArrowPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            AttributeTextCell cell = bindable as AttributeTextCell;
            if (cell != null)
                cell.arrow.IsVisible = Convert.ToBoolean(newvalue);
        }
    }
}
