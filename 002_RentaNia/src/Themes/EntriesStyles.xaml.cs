/*
 * Code-behind for a XAML resource dictionary, compiled at build time, whose resources load at
 * construction.
 */
using Xamarin.Forms.Xaml;

namespace RentaNia.Themes
{
    [global::Xamarin.Forms.Xaml.XamlCompilation(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class EntriesStyles : global::Xamarin.Forms.ResourceDictionary
    {
        public EntriesStyles()
        {
            // Skipping this call leaves the dictionary empty.
            InitializeComponent();
        }
    }
}
