/*
 * Code-behind for a compiled XAML resource dictionary; constructing it loads the resources its
 * markup declares.
 */
using ViewModels;
namespace RentaNia.Themes
{
    [Xamarin.Forms.Xaml.XamlFilePath("Themes/DataTemplates.xaml")]
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class DataTemplates : Xamarin.Forms.ResourceDictionary
    {
        public DataTemplates()
        {
            // Until this call runs, the dictionary holds none of the markup's resources.
            InitializeComponent();
        }
    }
}
