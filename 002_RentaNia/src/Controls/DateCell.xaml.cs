/*
 * Shows a list cell with a date field, an icon that either clears the bound view model's date or
 * opens the picker, and an optional linked text row. The date-choosing tap command is built only
 * when IsAbleOpenDatePicker changes, and the icon tap reuses that command.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DateCell : ViewCell
	{
		public static readonly BindableProperty LinkedTextProperty =
			BindableProperty.Create("LinkedText", typeof(string), typeof(DateCell),
									defaultValue: null, defaultBindingMode: BindingMode.OneWay, propertyChanged: OnLinkedTextChanged);
		public static BindableProperty IsAbleOpenDatePickerProperty = BindableProperty.Create(nameof(IsAbleOpenDatePicker), typeof(bool?), typeof(DateCell), defaultValue: null, defaultBindingMode: BindingMode.OneWay, propertyChanged: OnIsAbleOpenDatePickerPropertyChanged);

		public DateCell ()
		{
			InitializeComponent ();

			// The icon toggles: a set date is cleared, and an empty date runs the choose command,
			// which is skipped while that command is still null.
			DateIconTapRecognizer.Command = new Command(() =>
			{
				if (BindingContext is ViewModels.SectionRows.DateCellViewModel viewModel)
				{
					if (viewModel.Date != null)
					{
						viewModel.Date = null;
					} else
					{
						DateChooseTapRecognizer.Command?.Execute(this);
					}
				}
			});
		}

		public bool IsAbleOpenDatePicker { 
			get => (bool)GetValue(IsAbleOpenDatePickerProperty); 
			set => SetValue(IsAbleOpenDatePickerProperty, value);
		}

		public string LinkedText
		{
			get => (string)GetValue(LinkedTextProperty);
			set => SetValue(LinkedTextProperty, value);
		}

		private static void OnLinkedTextChanged(BindableObject bindable, object oldValue, object newValue)
		{
			if (bindable is DateCell dateCell)
			{
				// Null becomes empty, so missing or whitespace-only text hides the linked row.
				string text = newValue?.ToString() ?? string.Empty;
				dateCell.linkedStack.IsVisible = !string.IsNullOrWhiteSpace(text);
				dateCell.linkedLabel.Text = text;
			}
		}

		private static void OnIsAbleOpenDatePickerPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
		{
			if (bindable is DateCell cell)
			{
				// Null converts to false. A true value disables the picker and makes the tap
				// command report it cannot execute, as it also does while the picker already has
				// focus.
				bool isBackOfficeOnly = Convert.ToBoolean(newvalue);
				cell.datePicker.IsEnabled = !isBackOfficeOnly;
				cell.DateChooseTapRecognizer.Command = new Command(() => cell.datePicker.Focus(), () => !isBackOfficeOnly && !cell.datePicker.IsFocused);
			}
		}
	}
}
