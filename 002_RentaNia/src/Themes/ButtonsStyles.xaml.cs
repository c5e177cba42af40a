/*
 * Code-behind whose constructor loads this resource dictionary's entries from its XAML, compiled
 * at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Themes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ButtonsStyles : ResourceDictionary
    {
        public ButtonsStyles()
        {
            // Fills the dictionary from the paired XAML, so it must run before any lookup.
            InitializeComponent();
        }
    }
}
