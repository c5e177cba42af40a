/*
 * Defines a list cell that shows one title and passes taps on to a bound command. Each bindable
 * property keeps its value in the property system. Its static change callback then copies the new
 * value onto an element built by the cell's XAML: the title element gets the text and style, and
 * the tap recognizer gets the command and its parameter. These callbacks run only when a value
 * changes, not for the default value.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TextCellWithoutDetails : ViewCell
    {
        public TextCellWithoutDetails()
        {
            // Must run before any property is set, because the change callbacks write to the title
            // and TapRecognizer elements that this call creates.
            InitializeComponent();
        }
        #region Properties
        /// <summary>
        /// TwoWay is the default binding mode, so an edit made to this property inside the cell can
        /// flow back to a bound source.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
        BindableProperty.Create(
            "Title", typeof(string), typeof(TextCellWithoutDetails),
            defaultValue: default(string),
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: TitlePropertyChanged
            );

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(
            "Command", typeof(ICommand), typeof(TextCellWithoutDetails),
            defaultValue: default(ICommand),
            defaultBindingMode: BindingMode.TwoWay, propertyChanged: CommandPropertyChanged
            );

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(
           propertyName: "CommandParameter",
           returnType: typeof(object),
           declaringType: typeof(TextCellWithoutDetails),
           defaultValue: BindingMode.TwoWay,
           defaultBindingMode: BindingMode.TwoWay,
           propertyChanged: CommandParameterPropertyChanged
           );

        public object CommandParameter

        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public static readonly BindableProperty TitleStyleProperty =
        BindableProperty.Create(
            "TitleStyle", typeof(Style), typeof(TextCellWithoutDetails),
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: TitleStylePropertyChanged
            );

        public Style TitleStyle
        {
            get { return (Style)GetValue(TitleStyleProperty); }
            set { SetValue(TitleStyleProperty, value); }
        }

        /// <summary>
        /// This property has no change callback, so setting it here only stores the value.
        /// </summary>
        public static readonly BindableProperty HasSeparatorProperty =
        BindableProperty.Create(
            "HasSeparator", typeof(bool), typeof(TextCellWithoutDetails),
            defaultValue: true,
            defaultBindingMode: BindingMode.TwoWay
            );

        public bool HasSeparator
        {
            get { return (bool)GetValue(HasSeparatorProperty); }
            set { SetValue(HasSeparatorProperty, value); }
        }
        #endregion

        #region Property Changed Events
        private static void TitlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // This is a reference comparison on objects, so two equal strings held in different
            // instances still pass and are simply assigned again.
            if (oldValue == newValue)
            {
                return;
            }

            var _this = (TextCellWithoutDetails)bindable;
            // A null Title clears the displayed text instead of throwing.
            _this.title.Text = newValue?.ToString();
        }

        private static new void CommandParameterPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (oldValue == newValue)
            {
                return;
            }

            var cell = (TextCellWithoutDetails)bindable;
            // The parameter reaches the command only through the recognizer, so it matters when
            // the title area is tapped.
            cell.TapRecognizer.CommandParameter = newValue;
        }

        private static void CommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (oldValue == newValue)
            {
                return;
            }

            var cell = (TextCellWithoutDetails)bindable;
            // Using as turns any non-ICommand value into null, which leaves the tap with no
            // command.
            cell.TapRecognizer.Command = newValue as ICommand;
        }

        private static void TitleStylePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (oldValue == newValue)
            {
                return;
            }

            var cell = (TextCellWithoutDetails)bindable;
            // The style goes onto the title element alone, not onto the whole cell.
            cell.title.Style = (Style)newValue;
        }
        #endregion
    }
}
