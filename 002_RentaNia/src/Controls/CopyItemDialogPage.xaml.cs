using System;
using System.Threading.Tasks;

using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using ViewModels.SubViewModels;
using RentaNia.Controls;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CopyItemDialogPage : PopupPage
    {
        /// <summary>
        /// Dependency property for close the PopUp page
        /// </summary>
        public static readonly BindableProperty ClosePageCommandProperty
            = BindableProperty.Create("ClosePageCommand", typeof(Command)
                                        , typeof(CopyItemDialogPage), null, BindingMode.OneWay
                                        , null, null, null, null);

        /// <summary>
        /// Dependency property for invoke copy item command
        /// </summary>
        public static readonly BindableProperty CopyItemCommandProperty
            = BindableProperty.Create("CopyItemCommand", typeof(Command)
                                         , typeof(CopyItemDialogPage), null, BindingMode.OneWay
                                         , null, null, null, null);

      

        /// <summary>
        /// Close the popup page command
        /// </summary>
        public Command ClosePageCommand
        {
            get { return (Command)this.GetValue(ClosePageCommandProperty); }
            set { this.SetValue(ClosePageCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the copy item command.
        /// </summary>
        /// <value>The copy item command.</value>
        public Command CopyItemCommand
        {
            get { return (Command)this.GetValue(CopyItemCommandProperty); }
            set { this.SetValue(CopyItemCommandProperty, value); }
        }

        /// <summary>
        /// Default Constructor
        /// <param name="bindingContext">BindingContext</param>
        /// </summary>
        public CopyItemDialogPage(CopyItemDialogPageViewModel bindingContext)
        {
            // Both commands live on the page, not the view model, because the buttons and close
            // icon bind to them through x:Reference CopyItemDialog.
            ClosePageCommand = new Command(async () => await ClosePageCommandExecute());
            CopyItemCommand = new Command(async () => await CopyItemCommandExecute());
            InitializeComponent();
            // Title, ValidationText, MaxCount, IsError and CopyCount bind to this view model; the
            // x:Reference command bindings set their own source and don't use it.
            BindingContext = bindingContext;
        }

        /// <summary>
        /// Closes the popup page
        /// </summary>
        /// <returns>Awaitable task</returns>
        async Task ClosePageCommandExecute()
        {
            // Pops the topmost popup with animation; Cancel, the close icon and confirm all use
            // this.
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
        }

        /// <summary>
        /// Copy item command method
        /// </summary>
        /// <returns>Awaitable task</returns>
        async Task CopyItemCommandExecute()
        {
            //Assign ViewModel
            var viewModel = BindingContext as CopyItemDialogPageViewModel;
            // With any other BindingContext, confirm does nothing and the popup stays open.
            // Otherwise the popup closes first, and ConfigureAwait(false) lets the copy run off
            // the UI thread.
            if (viewModel != null)
            {
                //Close popup
                await ClosePageCommandExecute().ConfigureAwait(false);
                //Execute Command
                await viewModel.CopyItemCommand.ExecuteAsync(viewModel.CopyCount).ConfigureAwait(false);
            }
        }
    }
}
