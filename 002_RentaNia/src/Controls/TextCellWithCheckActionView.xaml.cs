/*
 * A list cell shows a title label, shows or hides a check element according to a nullable flag,
 * and sends taps to a command. Each bindable property has a change callback that writes straight
 * into the named XAML elements: title, check and TapRecognizer. The tap gesture's parameter is the
 * cell's Title at the moment the command is assigned.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TextCellWithCheckActionView : ViewCell
	{
        public TextCellWithCheckActionView()
        {
            InitializeComponent();
        }

        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(TextCellWithCheckActionView), defaultValue: null,
                defaultBindingMode: BindingMode.OneWay, propertyChanged: TitlePropertyChanged);

        /// <summary>
        /// The type is bool? with a null default, so an unset value can be told apart from false
        /// when stored, although the getter hides that difference.
        /// </summary>
        public static readonly BindableProperty CheckProperty =
            BindableProperty.Create(nameof(Check), typeof(bool?), typeof(TextCellWithCheckActionView), defaultValue: null,
                defaultBindingMode: BindingMode.OneWay, propertyChanged: CheckPropertyChanged);

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(TextCellWithCheckActionView), defaultValue: null,
                defaultBindingMode: BindingMode.OneWay, propertyChanged: CommandPropertyChanged);

        
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public bool Check
        {
            // A stored null reads as false.
            get { return (bool?)GetValue(CheckProperty) ?? false; }
            set { SetValue(CheckProperty, value); }
        }

        /// <summary>
        /// A null title is shown as an empty string, not as a blank left over from the previous
        /// text.
        /// </summary>
        private static void TitlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((TextCellWithCheckActionView)bindable).title.Text = newValue is null ? string.Empty : newValue.ToString();
        }

        private static void CommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var cell = (TextCellWithCheckActionView)bindable;
            cell.TapRecognizer.Command = newValue as ICommand;
            // The parameter is copied once, so a later change to Title does not update it. If
            // Title is bound after Command, taps still pass the old title.
            cell.TapRecognizer.CommandParameter = cell.Title;
        }

        private static void CheckPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var cell = (TextCellWithCheckActionView)bindable;
            // Convert.ToBoolean(null) is false, so a null Check hides the check element, which
            // matches the getter.
            cell.check.IsVisible = Convert.ToBoolean(newvalue);
        }
    }
}
