#pragma warning disable 1591

namespace RentaNia.Themes {
    
    
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Themes/DataTemplates.xaml")]
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class DataTemplates : global::Xamarin.Forms.ResourceDictionary {
        
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(DataTemplates));
        }
    }
}
