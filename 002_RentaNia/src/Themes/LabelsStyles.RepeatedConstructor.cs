/*
 * Code-behind for a XAML resource dictionary whose markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Themes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LabelsStyles : ResourceDictionary
	{
		public LabelsStyles ()
		{
			InitializeComponent ();
		}
	}
}
