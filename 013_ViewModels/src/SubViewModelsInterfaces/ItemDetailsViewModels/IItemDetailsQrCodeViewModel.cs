/*
 * QR code subview. Setup takes the penetration and navigator, and QrCode holds the value.
 * ValidateQrCodeAndSetErrorsIfNeed runs asynchronously, with IsQrCodeError and QrCodeError as the
 * error state and IsBusy exposed alongside.
 */
using Models;
using ViewModels.Interfaces;
using System.Threading.Tasks;

namespace ViewModels.SubViewModelsInterfaces.ItemDetailsViewModels
{
    public interface IItemDetailsQrCodeViewModel : ICommonItemDetailsSubview
    {
        bool IsBusy { get; set; }
        string QrCode { get; set; }
        string QrCodeError { get; set; }
        bool IsQrCodeError { get; set; }
        void Setup(PenetrationEntity penetration, INavigator navigator);
        Task ValidateQrCodeAndSetErrorsIfNeed();
    }
}
