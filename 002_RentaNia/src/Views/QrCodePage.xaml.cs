/*
 * QR code scanning page that builds its XAML layout, then hands the named scanner control to the
 * shared base so lifecycle calls reach it.
 */
namespace RentaNia.Views
{
    using RentaNia.Controls;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using ViewModels;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QrCodePage : ScanCodeCommonContentPage<QrCodePageViewModel>
    {
        #region Constructors

        public QrCodePage()
        {
            InitializeComponent();
            scanCodeControl = scanQrCodeControl;
        }

        #endregion
    }
}
