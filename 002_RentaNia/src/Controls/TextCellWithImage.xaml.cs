/*
 * List cell whose layout is declared entirely in compiled XAML; the code-behind only loads it.
 */
using RentaNia.ExtendedControls;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TextCellWithImage : ViewCell
    {
        #region Constructor

        public TextCellWithImage()
        {
            // Builds the views declared in the XAML, without which the cell stays empty.
            InitializeComponent();
        }

        #endregion
    }
}
