/*
 * Code-behind for a XAML resource dictionary, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Themes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListViewsStyles : ResourceDictionary
    {
        public ListViewsStyles()
        {
            // Loads the resources declared in the XAML into this dictionary.
            InitializeComponent();
        }
    }
}
