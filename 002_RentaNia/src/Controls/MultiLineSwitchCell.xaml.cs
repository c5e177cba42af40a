/*
 * Defines a list cell that exposes a text label, a switch state, a visibility flag and a separator
 * flag as bindable properties. Each CLR property only wraps GetValue and SetValue on its static
 * BindableProperty, so bindings and direct assignments share the same stored value.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MultiLineSwitchCell : ViewCell
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(MultiLineSwitchCell), default(string), BindingMode.OneWay);
        /// <summary>
        /// On is the only TwoWay property, so a change made on the cell flows back to the bound
        /// source.
        /// </summary>
        public static readonly BindableProperty OnProperty = BindableProperty.Create(nameof(On), typeof(bool), typeof(MultiLineSwitchCell), default(bool), BindingMode.TwoWay);
        /// <summary>
        /// IsVisible and HasSeparator default to true rather than false, so a cell with no binding
        /// shows itself and its separator.
        /// </summary>
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(MultiLineSwitchCell), true, BindingMode.OneWay);
        public static readonly BindableProperty HasSeparatorProperty = BindableProperty.Create(nameof(HasSeparator), typeof(bool), typeof(MultiLineSwitchCell), true, BindingMode.OneWay);

        public MultiLineSwitchCell()
        {
            // Builds the cell's content from the compiled XAML markup of this partial class.
            InitializeComponent();
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public bool IsVisible
        {
            get => (bool)GetValue(IsVisibleProperty);
            set => SetValue(IsVisibleProperty, value);
        }

        public bool On
        {
            get => (bool)GetValue(OnProperty);
            set => SetValue(OnProperty, value);
        }

        public bool HasSeparator
        {
            get => (bool)GetValue(HasSeparatorProperty);
            set => SetValue(HasSeparatorProperty, value);
        }
    }
}
