/*
 * Code-behind for a XAML page whose generic base class is typed with AddValuePageViewModel.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddValuePage : CommonContentPage<ViewModels.AddValuePageViewModel>
    {
        public AddValuePage()
        {
            // Builds the compiled XAML layout; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
