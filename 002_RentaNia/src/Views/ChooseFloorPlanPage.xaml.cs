/*
 * Code-behind for the floor-plan chooser page, typed to ChooseFloorPlanPageViewModel, that only
 * loads its compiled XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ViewModels;

namespace RentaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChooseFloorPlanPage : CommonContentPage<ChooseFloorPlanPageViewModel>
    {
        public ChooseFloorPlanPage()
        {
            InitializeComponent();
        }
    }
}
