/*
 * Code-behind for a compiled XAML page bound to AddQrCodePageViewModel, which hands its
 * XAML-declared QR control to scanCodeControl.
 */
using RentaNia.Controls;
using ViewModels.SubViewModels.ItemDetailsViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddQrCodePage : ScanCodeCommonContentPage<AddQrCodePageViewModel>
    {
        public AddQrCodePage()
        {
            InitializeComponent();
            // scanQrCodeControl exists only after InitializeComponent builds the XAML, so this
            // assignment must come after it.
            scanCodeControl = scanQrCodeControl;
        }
    }
}
