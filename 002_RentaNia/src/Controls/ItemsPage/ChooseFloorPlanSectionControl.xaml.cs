/*
 * Code-behind for a XAML-compiled content view that only loads its markup when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls.ItemsPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChooseFloorPlanSectionControl : ContentView
    {
        public ChooseFloorPlanSectionControl()
        {
            // Builds the elements declared in the paired XAML, so named elements stay unset until
            // this runs.
            InitializeComponent();
        }
    }
}
