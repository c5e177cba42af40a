/*
 * Declares a lookup from a category name to its localized display string.
 */
namespace ViewModels.Interfaces
{
    public interface ILocalizationHelper
    {
        string GetLocalizedCategoryName(string categoryName);
    }
}
