/*
 * Xamarin.Forms page whose compiled XAML supplies the scanner control that the shared scan-code
 * base page works with.
 */
using RentaNia.Controls;
using ViewModels.SubViewModels.ItemDetailsViewModels;
using Xamarin.Forms.Xaml;

namespace RentaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddDmcCodePage : ScanCodeCommonContentPage<AddDmcCodePageViewModel>
    {
        public AddDmcCodePage()
        {
            InitializeComponent();
            // This must come after InitializeComponent, because the XAML-named scanDmcCodeControl
            // is still null until that call creates it.
            scanCodeControl = scanDmcCodeControl;
        }
    }
}
