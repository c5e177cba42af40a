using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ViewModels;
using Rg.Plugins.Popup.Extensions;
using System.Collections.Concurrent;
using MvvmCross.Forms.Views;
using MvvmCross.Presenters.Attributes;
using MvvmCross.Presenters;
using MvvmCross.Plugin;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace RentaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : CommonContentPage<LoginPageViewModel>
    {
        
    }
}
