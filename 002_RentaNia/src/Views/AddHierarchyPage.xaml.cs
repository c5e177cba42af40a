/*
 * Code-behind for a compiled-XAML page built on CommonContentPage, typed with
 * AddHierarchyValuePageViewModel.
 */
using RentaNia.ExtendedControls;
using ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddHierarchyPage : CommonContentPage<AddHierarchyValuePageViewModel>
    {
        public AddHierarchyPage()
        {
            // Loads the controls declared in the page's XAML; named elements are null until this
            // runs.
            InitializeComponent();
        }
    }
}
