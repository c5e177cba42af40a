/*
 * Chooses the data template for an item-details cell from the runtime type of its view model. Each
 * template is a settable property, usually assigned in XAML. The type checks run in a fixed order,
 * and any view model that matches none of them gets ICellTemplate.
 */
using Xamarin.Forms;
using ViewModels.SectionRows;

namespace RentaNia.Themes.DataTemplateSelectors
{
    public class ItemDetailsDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate TextWithActionCellTemplate { get; set; }
        public DataTemplate TextCellTemplate { get; set; }
        public DataTemplate ButtonCellTemplate { get; set; }
        public DataTemplate DateCellTemplate { get; set; }
        public DataTemplate TextCellWithCheckActionTemplate { get; set; }
        public DataTemplate RemovableTextCellTemplate { get; set; }
        public DataTemplate DmcCodeAttributeControlTemplate { get; set; }
        public DataTemplate ICellTemplate { get; set; }
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The first matching check wins, so an object of a type that passes several of these
            // checks gets the earliest template. Reordering the checks can therefore change which
            // template is shown.
            if (item is TextWithActionCellViewModel)
                return TextWithActionCellTemplate;
            if (item is TextCellViewModel)
                return TextCellTemplate;
            if (item is ButtonCellViewModel)
                return ButtonCellTemplate;
            if (item is DateCellViewModel)
                return DateCellTemplate;
            if (item is TextCellWithCheckActionViewModel)
                return TextCellWithCheckActionTemplate;
            if (item is RemovableTextCellViewModel)
                return RemovableTextCellTemplate;
            if (item is DmcCodeAttributesControlViewModel)
                return DmcCodeAttributeControlTemplate;
            return ICellTemplate;
        }
    }
}
