namespace RentaNia.Views
{
    using RentaNia.ExtendedControls;
    using System.CodeDom.Compiler;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : CommonContentPage<ViewModels.LoginPageViewModel>
    {
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private StackLayout logoFrame;

        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private MaterialEntry emailEntry;

        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private MaterialEntry passwordEntry;

        public LoginPage()
        {
            this.isNoHistory = true;
            this.InitializeComponent();
        }
    }
}
