/*
 * Turns a category name into display text through an MvvmCross language binder, returning an empty
 * string for a null or empty name and the name itself when the binder gives back null or empty
 * text.
 */
using MvvmCross.Localization;
using ViewModels.Interfaces;

namespace ViewModels.Helpers
{
    public class LocalizationHelper : ILocalizationHelper
    {
        public IMvxLanguageBinder TextSource => new MvxLanguageBinder(string.Empty, string.Empty);

        public string GetLocalizedCategoryName(string categoryName)
        {
            if (string.IsNullOrEmpty(categoryName))
                return string.Empty;

            string localizedCategoryName = TextSource.GetText(categoryName);
            if (!string.IsNullOrEmpty(localizedCategoryName))
                return localizedCategoryName;

            return categoryName;
        }
    }
}
