/*
 * Content view whose layout comes entirely from its XAML, compiled ahead of time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RentaNia.ExtendedControls;

namespace RentaNia.Controls.ItemDetailsPage
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ItemDetailsPhotoControl : ContentView
	{
		public ItemDetailsPhotoControl()
		{
			// Builds the child views declared in the XAML.
			InitializeComponent();
		}
	}
}
