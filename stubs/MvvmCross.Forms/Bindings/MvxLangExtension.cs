// Stands in for MvvmCross.Forms.Bindings' MvxLang markup extension: {mvx:MvxLang Key} gives the localized text of Key.
using System;
using MvvmCross.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MvvmCross.Forms.Bindings
{
    // Looks Source up in the registered IMvxTextProvider as the view models' TextSource does
    // (empty namespace and type keys). With no provider or no such text, the key itself is shown.
    [ContentProperty(nameof(Source))]
    public class MvxLangExtension : IMarkupExtension<string>
    {
        public string Source { get; set; }

        public string ProvideValue(IServiceProvider serviceProvider)
        {
            if (string.IsNullOrEmpty(Source))
                return Source;
            if (Mvx.IoCProvider.TryResolve<IMvxTextProvider>(out var textProvider)
                && textProvider.TryGetText(out var text, string.Empty, string.Empty, Source))
                return text;
            return Source;
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}
