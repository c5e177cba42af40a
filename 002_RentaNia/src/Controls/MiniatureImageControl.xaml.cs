/*
 * Code-behind for a compiled-XAML view whose constructor only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MiniatureImageControl : ContentView
    {
        public MiniatureImageControl()
        {
            // Without this call the view's XAML content is never built.
            InitializeComponent();
        }
    }
}
