/*
 * Code-behind for a XAML page, typed to HierarchyValueListPageViewModel through its
 * CommonContentPage base.
 */
using ViewModels;
using Xamarin.Forms.Xaml;

namespace RentaNia.Views {
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HierarchyValueListPage : CommonContentPage<HierarchyValueListPageViewModel> {
        
        public HierarchyValueListPage() {
            // Loads the controls declared in this page's XAML, which is compiled at build time.
            this.InitializeComponent();
        }
    }
}
