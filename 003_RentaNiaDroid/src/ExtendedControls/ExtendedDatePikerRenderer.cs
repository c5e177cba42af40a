/*
 * Android date picker renderer with two jobs. It strips the background, margins and padding from
 * the native control. It also hands out one shared dialog through a static field, gated by the
 * static flag ExtendedDatePicker.IsDatePickerClosed.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using RentaNia.ExtendedControls;
using Xamarin.Forms.Platform.Android;

namespace RentaNia.Droid.ExtendedControls
{
	public class ExtendedDatePikerRenderer : DatePickerRenderer
	{
		/// <summary>
		/// This field is static, so every instance shares it. The same dialog is returned again
		/// while the flag says it is not closed.
		/// </summary>
		protected static DatePickerDialog datePickerDialog;

		public ExtendedDatePikerRenderer(Context context) : base(context)
		{
		}

		protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.DatePicker> e)
		{
			base.OnElementChanged(e);
			// Runs only on the first attachment, when there is no previous element.
			if (e.OldElement == null)
			{
				Control.Background = null;
				ViewGroup.MarginLayoutParams marginLayoutParams = new ViewGroup.MarginLayoutParams(Control.LayoutParameters);
				marginLayoutParams.SetMargins(0, 0, 0, 0);
				this.LayoutParameters = marginLayoutParams;
				Control.LayoutParameters = marginLayoutParams;
				Control.SetPadding(0, 0, 0, 0);
				this.SetPadding(0, 0, 0, 0);
			}
		}

		protected override DatePickerDialog CreateDatePickerDialog(int year, int month, int day)
		{
			// A new dialog is built only while the flag is true, and the flag is set to false at
			// once. Only the cancel handler below sets it back to true.
			if (ExtendedDatePicker.IsDatePickerClosed)
			{
				ExtendedDatePicker.IsDatePickerClosed = false;
				datePickerDialog = base.CreateDatePickerDialog(year, month, day);
				datePickerDialog.CancelEvent += OnDatePickerDialogCancelEvent;
			}

			return datePickerDialog;
		}

		void OnDatePickerDialogCancelEvent(object sender, EventArgs e)
		{
			ExtendedDatePicker.IsDatePickerClosed = true;
		}
	}
}
