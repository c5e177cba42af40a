using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RentaNia.Behaviors;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Rg.Plugins.Popup.Extensions;
using CrossCutting;

namespace RentaNia.Controls
{
    public partial class InstallerDeviceStatusWithCopyPopup : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Получает или задает тект для копирования.
        /// </summary>
        public string CopyText { get; set; }

        /// <summary>
        /// Получает или задает команду для текста.
        /// </summary>
        public string CopyCommand { get; set; }
    }
}
