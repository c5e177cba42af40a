/*
 * Code-behind whose constructor loads its paired, compile-time XAML into this resource dictionary.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Themes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelsStyles : ResourceDictionary
    {
        public LabelsStyles()
        {
            // Without this call, none of the XAML-declared resources are added.
            InitializeComponent();
        }
    }
}
