/*
 * A list cell that shows a title and hands a command to a tap recognizer from its XAML. Setting
 * Title or Command, in code or by binding, runs a static change callback that copies the new value
 * onto the named child elements title and TapRecognizer.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HierarchyItemView : ViewCell
    {
        /// <summary>
        /// The default is null and the callback runs only on a change, so the label keeps its XAML
        /// text until Title is first set.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(HierarchyItemView), null, propertyChanged: TitlePropertyChanged);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(HierarchyItemView), null, propertyChanged: CommandPropertyChanged);

        public HierarchyItemView()
        {
            InitializeComponent();
        }

        public String Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        private static void TitlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable as HierarchyItemView;

            if (view != null)
            {
                // A null title clears the label to an empty string; any other value is shown
                // through ToString.
                view.title.Text = newValue?.ToString() ?? String.Empty;
            }
        }

        private static void CommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable as HierarchyItemView;

            if (view != null)
            {
                // Setting Command back to null leaves the recognizer with no command, so taps then
                // do nothing.
                view.TapRecognizer.Command = newValue as ICommand;
            }
        }
    }
}
