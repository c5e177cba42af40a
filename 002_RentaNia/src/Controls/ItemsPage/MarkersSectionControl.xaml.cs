/*
 * A Xamarin.Forms content view whose layout comes from its XAML, compiled at build time; the
 * code-behind only loads it.
 */
using RentaNia.Controls.FloorPlans;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls.ItemsPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MarkersSectionControl : ContentView
    {
        public MarkersSectionControl()
        {
            // XAML-named child elements stay null until this call builds them.
            InitializeComponent();
        }
    }
}
