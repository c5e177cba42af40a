/*
 * A Xamarin.Forms list cell whose layout is defined in its compiled XAML counterpart.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeparatorViewCell : ViewCell
    {
        public SeparatorViewCell()
        {
            // Loads the cell's content from the XAML markup.
            InitializeComponent();
        }
    }
}
