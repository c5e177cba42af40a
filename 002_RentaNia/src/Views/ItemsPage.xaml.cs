/*
 * Code-behind for a XAML page whose base, CommonContentPage, takes ItemsPageViewModel as its type
 * argument.
 */
using RentaNia.ExtendedControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RentaNia.Converters;

namespace RentaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemsPage : CommonContentPage<ViewModels.ItemsPageViewModel>
    {
        public ItemsPage()
        {
            // Builds the controls declared in the compiled XAML.
            InitializeComponent();
        }
    }
}
