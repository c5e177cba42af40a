/*
 * Bundles a title, the current value, an attribute type and the existing items that
 * EditableSectionViewModel sends to the enter-value page.
 */
using Models.Enums;
using System.Collections.Generic;

namespace ViewModels.NavigationParameters
{
    public class AddValueNavigationParameters
    {
        public List<string> ExistingItems { get; set; }
        public string Title { get; set; }
        public InstanceAttributeType AttributeType { get; set; }
        public string SelectedValue { get; set; }
    }
}
