using RentaNia.Messages;
using RentaNia.Resources;
using RentaNia.Services;
using RentaNia.Services.Messenger;
using RentaNia.ViewModels;
using Xamarin.Forms;

namespace RentaNia.Views
{
    public partial class HeaderMenuView : ContentView
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the HeaderMenuView class.
        /// </summary>
        public HeaderMenuView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
