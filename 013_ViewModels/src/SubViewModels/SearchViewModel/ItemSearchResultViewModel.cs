/*
 * Wraps an item search result for display. The constructor resolves the localization helper and
 * color service from the MvvmCross container, builds Title from the localized category name and
 * the penetration label, and copies the installer. It then derives the item type and color, and
 * computes Path last because GetPath reads ItemSearchResult.
 */
using System.Text;
using BusinessLogic.Interfaces;
using Models;
using Models.Extensions;
using Models.SearchResults;

using MvvmCross;
using ViewModels.Interfaces;

namespace ViewModels.SubViewModels.SearchViewModel
{
    public class ItemSearchResultViewModel : BaseSearchResultViewModel
    {
        public ItemSearchResultViewModel(ItemSearchResult itemSearchResult)
        {
            var localizationHelper = Mvx.IoCProvider.Resolve<ILocalizationHelper>();
            var colorService = Mvx.IoCProvider.Resolve<IColorService>();

            ItemSearchResult = itemSearchResult;

            // Title is the localized category name, one space, then the penetration label; a
            // category shown as Pipe with label P12 gives Pipe P12.
            var titleBuilder = new StringBuilder(localizationHelper.GetLocalizedCategoryName(itemSearchResult.CategoryName));
            titleBuilder.Append(" ");
            titleBuilder.Append(itemSearchResult.PenetrationLabel);
            Title = titleBuilder.ToString();
       
            Installer = itemSearchResult.Installer;
            ItemType = itemSearchResult.GetCategoryType();
            // ItemType is assigned before this line because the color lookup uses it together with
            // the result's own color value.
            Color = colorService.GetColor(ItemType, itemSearchResult.Color);

            Path = GetPath();
        }

        public string Path { get; }

        public string Installer { get; }

        public ItemType ItemType { get; }

        public string Color { get; }

        public ItemSearchResult ItemSearchResult { get; }

        private string GetPath()
        {
            var pathBuilder = new StringBuilder(ItemSearchResult.ProjectName);

            // Shows the deepest named hierarchy level, checking from level 1 down and stopping at
            // the first empty name. A level 1 name follows the project directly, while a level 2
            // or 3 name follows a spacer. For example, levels A, B and an empty third give
            // Project/.../B; an empty level 1 gives the project name alone, even if deeper names
            // are set.
            if (string.IsNullOrEmpty(ItemSearchResult.Hierarchy1LevelName))
            {
                return pathBuilder.ToString();
            }

            if (string.IsNullOrEmpty(ItemSearchResult.Hierarchy2LevelName))
            {
                pathBuilder.Append(pathDivider);
                pathBuilder.Append(ItemSearchResult.Hierarchy1LevelName);
                return pathBuilder.ToString();
            }

            if (string.IsNullOrEmpty(ItemSearchResult.Hierarchy3LevelName))
            {
                pathBuilder.Append(pathDivider);
                pathBuilder.Append(pathSpacer);
                pathBuilder.Append(pathDivider);
                pathBuilder.Append(ItemSearchResult.Hierarchy2LevelName);
                return pathBuilder.ToString();
            }

            pathBuilder.Append(pathDivider);
            pathBuilder.Append(pathSpacer);
            pathBuilder.Append(pathDivider);
            pathBuilder.Append(ItemSearchResult.Hierarchy3LevelName);
            return pathBuilder.ToString();
        }
    }
}
