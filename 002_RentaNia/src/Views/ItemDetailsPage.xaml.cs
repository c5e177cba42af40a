/*
 * Item details page whose XAML is compiled at build time, typed to ItemDetailsPageViewModel
 * through its generic base.
 */
using ViewModels;
using Xamarin.Forms.Xaml;

namespace RentaNia.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ItemDetailsPage : CommonContentPage<ItemDetailsPageViewModel>
{
    public ItemDetailsPage()
    {
        // Builds the controls declared in the page's XAML.
        InitializeComponent();
    }
}
