namespace BusinessLogic.Services
{
    using System.Collections.Generic;
    using BusinessLogic.Interfaces;

    /// <summary>
    /// LicensesService
    /// </summary>
    public class LicensesService : ILicensesService
    {
        /// <inheritdoc />
        public SortedDictionary<string, string> LicensesDictionary => new SortedDictionary<string, string>
        {
            // XAMARIN
            { "Acr.UserDialogs", "https://github.com/aritchie/userdialogs/blob/master/LICENSE.md" },
            { "AsyncEnumerator", "https://raw.githubusercontent.com/Dasync/AsyncEnumerable/master/LICENSE" },
            { "HockeySDK.Xamarin iOS", "https://raw.githubusercontent.com/bitstadium/HockeySDK-Xamarin/master/LICENSE.md" },
            { "HockeySDK.Xamarin Android", "https://raw.githubusercontent.com/bitstadium/HockeySDK-Xamarin/master/LICENSE.md" },
            { ".NET Core Libraries (CoreFX)", "https://github.com/dotnet/corefx/blob/master/LICENSE.TXT" },
            { "Microsoft.Extensions", "https://raw.githubusercontent.com/aspnet/AspNetCore/2.0.0/LICENSE.txt" },
            { "MvvmCross", "https://opensource.org/licenses/ms-pl" },
            { "NETStandard.Library", "https://github.com/dotnet/standard/blob/master/LICENSE.TXT" },
            { "Plugin.Permissions", "https://raw.githubusercontent.com/jamesmontemagno/PermissionsPlugin/master/LICENSE" },
            { "PropertyChanged.Fody", "https://raw.githubusercontent.com/Fody/PropertyChanged/master/license.txt" },
            { "Refit", "https://raw.githubusercontent.com/reactiveui/refit/master/COPYING" },
            { "Remotion.Linq", "https://opensource.org/licenses/Apache-2.0" },
            { "Rg.Plugins.Popup", "https://raw.githubusercontent.com/rotorgames/Rg.Plugins.Popup/master/LICENSE.md" },
            { "StyleCop.MSBuild", "https://raw.githubusercontent.com/StyleCop/StyleCop/master/License.html" },
            { "Xam.Plugin.Media", "https://raw.githubusercontent.com/jamesmontemagno/MediaPlugin/master/LICENSE" },
            { "Xam.Plugin.WebView", "https://raw.githubusercontent.com/SKLn-Rad/Xam.Plugin.Webview/master/LICENSE" },
            { "Xamarin.Android.Support", "https://raw.githubusercontent.com/xamarin/AndroidSupportComponents/master/LICENSE.md" },
            { "Xamarin.Essentials", "https://raw.githubusercontent.com/xamarin/Essentials/master/LICENSE" },
            { "Xamarin.Forms", "https://raw.githubusercontent.com/xamarin/Xamarin.Forms/master/LICENSE" },
            { "Xamarin.iOS.MaterialComponents", "https://raw.githubusercontent.com/xamarin/XamarinComponents/master/iOS/GPUImage/License.md" },
            { "ZXing.Net.Mobile", "https://raw.githubusercontent.com/Redth/ZXing.Net.Mobile/master/LICENSE.txt" },

            // DEVELOPMENT ONLY
            { "Castle.Core", "http://www.apache.org/licenses/LICENSE-2.0.html" },
            { "Moq", "https://raw.githubusercontent.com/moq/moq4/master/License.txt" },
            { "NUnit", "https://raw.githubusercontent.com/nunit/nunit/master/LICENSE.txt" },
            { "Newtonsoft.Json", "https://licenses.nuget.org/MIT" },
            { "NLog", "https://raw.githubusercontent.com/NLog/NLog/dev/LICENSE.txt" },

            // LOCAL
            { "Leaflet", "https://raw.githubusercontent.com/Leaflet/Leaflet/master/LICENSE" },
            { "pdf.js", "https://raw.githubusercontent.com/mozilla/pdf.js/master/LICENSE" },
            { "Xam.Plugins.Messaging", "https://raw.githubusercontent.com/cjlotz/Xamarin.Plugins/master/LICENSE.md" },
            { "Refractored.XamForms.PullToRefresh", "https://raw.githubusercontent.com/jamesmontemagno/Xamarin.Forms-PullToRefreshLayout/master/README.md" },
            { "SQLitePCL.raw", "https://raw.githubusercontent.com/ericsink/SQLitePCL.raw/master/LICENSE.TXT" },
            { "SQLite-net", "https://raw.githubusercontent.com/praeclarum/sqlite-net/master/LICENSE" },
            { "SQLite-Net Extensions", "https://bitbucket.org/twincoders/sqlite-net-extensions" },
            { "FFImageLoading", "https://raw.githubusercontent.com/luberda-molinet/FFImageLoading/master/LICENSE.md" },
            { "CarouselView.FormsPlugin", "https://raw.githubusercontent.com/alexrainman/CarouselView/master/license.md" },
            { "The Alphanum Algorithm", "http://www.davekoelle.com/files/AlphanumComparator.cs" },
        };
    }
}
