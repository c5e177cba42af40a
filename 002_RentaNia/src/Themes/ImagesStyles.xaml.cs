/*
 * Code-behind for a compiled XAML resource dictionary.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Themes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImagesStyles : ResourceDictionary
    {
        public ImagesStyles()
        {
            // Loads the markup's resources; without it the dictionary stays empty.
            InitializeComponent();
        }
    }
}
