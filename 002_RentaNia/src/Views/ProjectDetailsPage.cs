/*
 * Declares a Xamarin.Forms page whose layout comes from compiled XAML and whose base class is
 * typed to ProjectDetailsPageViewModel.
 */
using RentaNia.Controls;
using RentaNia.ExtendedControls;
using MvvmCross.Forms.Bindings;
using vm = ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProjectDetailsPage : CommonContentPage<vm.ProjectDetailsPageViewModel>
    {
        public ProjectDetailsPage()
        {
            // Builds the XAML-declared elements, so named elements from the XAML can only be used
            // after this call.
            InitializeComponent();
        }
    }
}
