/*
 * Code-behind for a XAML resource dictionary, its markup compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Themes
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Styles : ResourceDictionary
	{
		public Styles ()
		{
			// Loads the XAML-defined resources; without it the dictionary stays empty.
			InitializeComponent ();
		}
	}
}
