/*
 * Picks the search result template by view model type: item results, hierarchy results, and
 * anything else as a project.
 */
using Xamarin.Forms;
using ViewModels.SubViewModels.SearchViewModel;

namespace RentaNia.Themes.DataTemplateSelectors
{
    public class SearchItemDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ProjectTemplate { get; set; }
        public DataTemplate HierarchyTemplate { get; set; }
        public DataTemplate ItemTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is ItemSearchResultViewModel)
                return this.ItemTemplate;

            if (item is HierarchySearchResultViewModel)
                return this.HierarchyTemplate;

            // Any item that is not an item or hierarchy result, including null, gets
            // ProjectTemplate.
            return this.ProjectTemplate;
        }
    }
}
