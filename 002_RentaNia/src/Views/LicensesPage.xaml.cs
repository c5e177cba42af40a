/*
 * Code-behind for a XAML page typed to LicensesPageViewModel through its generic base page.
 */
using ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LicensesPage : CommonContentPage<LicensesPageViewModel>
	{
		public LicensesPage ()
		{
			// Builds the compiled XAML layout.
			InitializeComponent ();
		}
	}
}
