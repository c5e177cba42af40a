/*
 * Carries a single QR code string as a navigation parameter.
 */
namespace ViewModels.NavigationParameters
{
    public class SearchByQrViewModelNavigationParameter
    {
        public string QrCode { get; set; }
    }
}
