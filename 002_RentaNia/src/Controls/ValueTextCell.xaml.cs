/*
 * Code-behind for a Xamarin.Forms list cell whose content comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ValueTextCell : ViewCell
    {
        public ValueTextCell()
        {
            // Loads the XAML-declared content; without this call the cell has no view.
            InitializeComponent();
        }
    }
}
