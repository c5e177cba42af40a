/*
 * Compiled-XAML control whose code-behind does nothing but load its markup.
 */
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls.ItemDetailsPage
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ItemDetailsQrCodeControl
	{
		public ItemDetailsQrCodeControl ()
		{
			// Creates the elements declared in the XAML.
			InitializeComponent ();
		}
	}
}
