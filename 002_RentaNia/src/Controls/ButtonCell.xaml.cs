/*
 * A list cell that shows a tappable title: its Title, Command and TitleStyle bindable properties
 * each have a change callback that copies the new value onto the XAML-defined title element or
 * TapRecognizer gesture. A bound command therefore runs when the cell is tapped.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Windows.Input;



namespace RentaNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ButtonCell : ViewCell
    {
        /// <summary>
        /// Two-way binding with a null default, so the title element stays as the XAML defines it
        /// until a value is set.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(ButtonCell), null, BindingMode.TwoWay, propertyChanged: TitlePropertyChanged);

        public ButtonCell()
        {
            // This must run before any property callback, because the callbacks dereference the
            // XAML-named title and TapRecognizer fields.
            InitializeComponent();
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ButtonCell), null, BindingMode.TwoWay, propertyChanged: CommandPropertyChanged);

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public static readonly BindableProperty TitleStyleProperty =
            BindableProperty.Create(nameof(TitleStyle), typeof(Style), typeof(ButtonCell), null, BindingMode.TwoWay, propertyChanged: TitleStylePropertyChanged);

        public Style TitleStyle
        {
            get { return (Style)GetValue(TitleStyleProperty); }
            set { SetValue(TitleStyleProperty, value); }
        }

        static void TitlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // This is a reference comparison; a null Title is shown as empty text rather than
            // throwing.
            if (oldValue != newValue)
                ((ButtonCell)bindable).title.Text = newValue?.ToString() ?? string.Empty;
        }


        static void CommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (oldValue != newValue)
                ((ButtonCell)bindable).TapRecognizer.Command = newValue as ICommand;
        }

        static void TitleStylePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (oldValue != newValue)
                ((ButtonCell)bindable).title.Style = (Style)newValue;

        }
    }
}
