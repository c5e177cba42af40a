/*
 * Page code-behind that forwards its done, rotate and reset button clicks straight to the Cropper
 * element.
 */
using System;
using ViewModels;
using Xamarin.Forms.Xaml;

namespace RentaNia.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EditPhotoPage : CommonContentPage<EditPhotoPageViewModel>
	{
		public EditPhotoPage()
		{
			// Runs the compiled XAML, which assigns Cropper before any click handler can use it.
			InitializeComponent();
		}

		private void DoneButton_OnClicked(object sender, EventArgs e)
		{
			Cropper.Done();
		}

		private void RotateButton_OnClicked(object sender, EventArgs e)
		{
			Cropper.RotateLeft();
		}

		private void ResetButton_OnClicked(object sender, EventArgs e)
		{
			Cropper.Reset();
		}
	}
}
