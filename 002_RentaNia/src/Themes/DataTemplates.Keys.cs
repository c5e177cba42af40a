/*
 * Fills this resource dictionary with the named cell templates and template selectors. Pages can
 * find these keys only after AddTemplates has run.
 */
using RentaNia.Themes.DataTemplateSelectors;
using Xamarin.Forms;

namespace RentaNia.Themes
{
    // The entries of Themes/DataTemplates.xaml under the keys the pages and controls name; each
    // template's cell is built by its builder in the DataTemplates.*.cs parts, one per row.
    public partial class DataTemplates
    {
        private void AddTemplates()
        {
            // Static resources are looked up in this dictionary, then in the application's.
            var parents = new object[] { this };

            Add("AssignedProjectDataTemplate", LoadAssignedProjectDataTemplate());
            // Each builder gets the shared parents array and this dictionary as root. Its
            // LoadDataTemplate method, not the builder itself, is the factory, and the
            // DataTemplate calls it for every cell it creates.
            Add("ProjectFooterDataTemplate", new DataTemplate(new SelectReportWithHeaderTemplate { parentValues = parents, root = this }.LoadDataTemplate));
            Add("HierarchyValueListItemTemplate", new DataTemplate(new HierarchyListItemDataTemplate { parentValues = parents, root = this }.LoadDataTemplate));
            Add("ItemsListItemTemplate", new DataTemplate(new ListItemDataTemplate { parentValues = parents, root = this }.LoadDataTemplate));
            Add("ValueDataTemplate", CreateValueTextCellTemplate());
            Add("MiniatureImageDataTemplate", CreateMiniatureImageTemplate());

            // One DataTemplate instance is both registered under SearchItemTemplate and used as
            // the selector's ItemTemplate, so the two entries share a single template.
            var searchItemTemplate = new DataTemplate(CreateItemsSearchViewCell);
            Add("SearchItemTemplate", searchItemTemplate);
            Add("SearchItemDataTemplateSelector", new SearchItemDataTemplateSelector
            {
                ProjectTemplate = new DataTemplate(new ProjectListItemTemplate { parentValues = parents, root = this }.LoadDataTemplate),
                HierarchyTemplate = new DataTemplate(new ResourceTemplate { parentValues = parents, root = this }.LoadDataTemplate),
                ItemTemplate = searchItemTemplate
            });

            // Besides the one builder object, the cell factories here are the
            // LoadDataTemplate..LoadDataTemplate6 methods of this partial class, one per cell kind
            // the selector can return.
            Add("ItemDetailsDataTemplateSelector", new ItemDetailsDataTemplateSelector
            {
                TextWithActionCellTemplate = new DataTemplate(new AttributeCellTemplate { parentValues = parents, root = this }.LoadDataTemplate),
                TextCellTemplate = new DataTemplate(LoadDataTemplate),
                ButtonCellTemplate = new DataTemplate(LoadDataTemplate1),
                DateCellTemplate = new DataTemplate(LoadDataTemplate2),
                TextCellWithCheckActionTemplate = new DataTemplate(LoadDataTemplate3),
                RemovableTextCellTemplate = new DataTemplate(LoadDataTemplate4),
                DmcCodeAttributeControlTemplate = new DataTemplate(LoadDataTemplate5),
                ICellTemplate = new DataTemplate(LoadDataTemplate6)
            });
        }
    }
}
