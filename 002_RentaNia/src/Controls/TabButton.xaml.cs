/*
 * A tab control wraps the inner button BtnTab and switches that button's style between an active
 * and an inactive Style according to IsActive. Changing IsActive also copies the new value into
 * HasUnderline, so the underline flag follows the active state. When either style property
 * changes, the button is restyled only if that style matches the current state. A click on the
 * inner button runs ClickCommand with the button's CommandParameter, but only when the command is
 * set and can execute. Text and CommandParameter are plain pass-throughs to BtnTab and are not
 * bindable.
 */
using System;
using System.CodeDom.Compiler;
using MvvmCross.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TabButton : ContentView
	{
        /// <summary>
        /// Setting IsActive restyles the button and overwrites HasUnderline, so HasUnderline set
        /// directly is replaced on the next IsActive change.
        /// </summary>
        public static BindableProperty IsActiveProperty = BindableProperty.Create(nameof(IsActive), typeof(bool), typeof(TabButton), defaultValue: false, BindingMode.OneWay, propertyChanged: IsActivePropertyChanged);
        public static BindableProperty HasUnderlineProperty = BindableProperty.Create(nameof(HasUnderline), typeof(bool), typeof(TabButton), defaultValue: false, BindingMode.OneWay);
        /// <summary>
        /// Applied to BtnTab only while IsActive is true; the default is a null Style.
        /// </summary>
        public static BindableProperty ActiveTabButtonStyleProperty = BindableProperty.Create(nameof(ActiveTabButtonStyle), typeof(Style), typeof(TabButton), defaultValue: default(Style), BindingMode.OneWay, propertyChanged: ActiveTabButtonStylePropertyChanged);
        /// <summary>
        /// Applied to BtnTab only while IsActive is false.
        /// </summary>
        public static BindableProperty InactiveTabButtonStyleProperty = BindableProperty.Create(nameof(InactiveTabButtonStyle), typeof(Style), typeof(TabButton), defaultValue: default(Style), BindingMode.OneWay, propertyChanged: InactiveTabButtonStylePropertyChanged);
        /// <summary>
        /// Runs on click, guarded by CanExecute(); a null command makes clicks do nothing.
        /// </summary>
        public static BindableProperty ClickCommandProperty = BindableProperty.Create(nameof(ClickCommand), typeof(IMvxCommand), typeof(TabButton), defaultValue: default(IMvxCommand), BindingMode.OneWay);
        /// <summary>
        /// Defaults to white; this class only stores the value.
        /// </summary>
        public static BindableProperty AndroidUnderlineColorProperty = BindableProperty.Create(nameof(AndroidUnderlineColor), typeof(Color), typeof(TabButton), defaultValue: Color.White, BindingMode.OneWay);

        public TabButton ()
		{
			InitializeComponent ();
		}

        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        public Style ActiveTabButtonStyle
        {
            get { return (Style)GetValue(ActiveTabButtonStyleProperty); }
            set { SetValue(ActiveTabButtonStyleProperty, value); }
        }

        public Style InactiveTabButtonStyle
        {
            get { return (Style)GetValue(InactiveTabButtonStyleProperty); }
            set { SetValue(InactiveTabButtonStyleProperty, value); }
        }

        public IMvxCommand ClickCommand
        {
            get { return (IMvxCommand)GetValue(ClickCommandProperty); }
            set { SetValue(ClickCommandProperty, value); }
        }

        public bool HasUnderline
        {
            get { return (bool)GetValue(HasUnderlineProperty); }
            set { SetValue(HasUnderlineProperty, value); }
        }

        public Color AndroidUnderlineColor
        {
            get { return (Color)GetValue(AndroidUnderlineColorProperty); }
            set { SetValue(AndroidUnderlineColorProperty, value); }
        }

		/// <summary>
		/// Reads and writes the inner button directly, so XAML bindings cannot target this
		/// property.
		/// </summary>
		public object CommandParameter
		{
			get { return BtnTab.CommandParameter; }
			set { BtnTab.CommandParameter = value; }
		}

        public string Text
        {
            get { return BtnTab.Text; }
            set { BtnTab.Text = value; }
        }

        /// <summary>
        /// Example: when IsActive goes from false to true, HasUnderline becomes true and BtnTab
        /// takes ActiveTabButtonStyle.
        /// </summary>
        private static void IsActivePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (newvalue == oldvalue)
                return;

            var tabButton = bindable as TabButton;

            if (tabButton is object)
            {
                tabButton.HasUnderline = (bool)newvalue;
                tabButton.ChangeStyle(tabButton);
            }
        }

        private static void ActiveTabButtonStylePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (newvalue == oldvalue)
                return;

            // The style is reapplied only when the changed style is the one in use. Setting
            // ActiveTabButtonStyle on an inactive tab leaves BtnTab unchanged until IsActive
            // becomes true.
            if (bindable is TabButton tabButton && tabButton.IsActive == true)
            {
                tabButton.ChangeStyle(tabButton);
            }
        }

        private static void InactiveTabButtonStylePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (newvalue == oldvalue)
                return;

            if (bindable is TabButton tabButton && tabButton.IsActive == false)
            {
                tabButton.ChangeStyle(tabButton);
            }
        }

        /// <summary>
        /// The style is chosen from this instance's IsActive, so every caller passes the same
        /// instance it is called on.
        /// </summary>
        private void ChangeStyle(TabButton tabButton)
        {
            tabButton.BtnTab.Style = IsActive ? ActiveTabButtonStyle : InactiveTabButtonStyle;
        }

        private void OnButtonClicked(object sender, EventArgs e)
        {
            // A missing command or CanExecute() returning false makes the click a no-op.
            if (ClickCommand is null || ClickCommand.CanExecute() == false)
                return;

            if (sender is Button button)
            {
                // The parameter is taken from the clicked button, which is the value set through
                // this control's CommandParameter.
                ClickCommand.Execute(button.CommandParameter);
            }
        }
    }
}
