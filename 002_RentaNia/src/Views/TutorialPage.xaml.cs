/*
 * Tutorial page, compiled from XAML and typed to TutorialPageViewModel through CommonContentPage;
 * its constructor sets the inherited isNoHistory flag, then loads its markup.
 */
using Xamarin.Forms.Xaml;
using ViewModels;
using BusinessLogic;

namespace RentaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TutorialPage : CommonContentPage<TutorialPageViewModel>
    {
        public TutorialPage() : base()
        {
            isNoHistory = true;    
            InitializeComponent();
        }
    }
}
