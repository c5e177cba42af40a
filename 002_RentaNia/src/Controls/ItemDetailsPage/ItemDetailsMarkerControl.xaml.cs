/*
 * Code-behind for a Xamarin.Forms content view whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls.ItemDetailsPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemDetailsMarkerControl : ContentView
    {
        public ItemDetailsMarkerControl ()
        {
            // Builds the view from its XAML markup; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
