/*
 * A XAML-compiled page typed by its base class to ChooseValuePageViewModel.
 */
using RentaNia.Effects;
using MvvmCross;
using ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChooseValuePage : CommonContentPage<ChooseValuePageViewModel>
    {
        public ChooseValuePage()
        {
            // Builds the page's elements from its XAML, so this must run before any named element
            // is used.
            this.InitializeComponent();
        }
    }
}
