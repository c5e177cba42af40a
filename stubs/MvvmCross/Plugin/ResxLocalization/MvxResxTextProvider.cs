// Stands in for MvvmCross's ResxLocalization plug-in: texts from a ResourceManager in the current (or chosen) UI culture.
using System.Globalization;
using System.Linq;
using System.Resources;
using MvvmCross.Localization;

namespace MvvmCross.Plugin.ResxLocalization
{
    // The lookup key is "namespace.type.name" with empty parts left out, so ("", "", "OkText") reads "OkText".
    // A missing key gives null, as ResourceManager.GetString does.
    public class MvxResxTextProvider : IMvxTextProvider
    {
        private readonly ResourceManager resourceManager;

        public MvxResxTextProvider(ResourceManager resourceManager)
        {
            this.resourceManager = resourceManager ?? throw new System.ArgumentNullException(nameof(resourceManager));
        }

        public CultureInfo CurrentLanguage { get; set; }

        public string GetText(string namespaceKey, string typeKey, string name)
        {
            var key = string.Join(".", new[] { namespaceKey, typeKey, name }.Where(part => !string.IsNullOrEmpty(part)));
            return resourceManager.GetString(key, CurrentLanguage ?? CultureInfo.CurrentUICulture);
        }

        public bool TryGetText(out string textValue, string namespaceKey, string typeKey, string name)
        {
            textValue = GetText(namespaceKey, typeKey, name);
            return textValue != null;
        }
    }
}
