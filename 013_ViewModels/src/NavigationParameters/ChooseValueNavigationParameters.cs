/*
 * Everything ChooseValueFromSourceCommandExecute hands to the choose-value page: title, candidate
 * values, current selection, whether adding or an empty choice is allowed, the attribute type and
 * the values already chosen.
 */
using Models.Enums;
using System.Collections.Generic;

namespace ViewModels.NavigationParameters
{
    public class ChooseValueNavigationParameters
    {
        public string Title { get; set; }
        public bool CanAddValue { get; set; }
        public IEnumerable<string> Source { get; set; }
        public string SelectedValue { get; set; }
        public bool SelectEmptyValueEnabled { get; set; }
        public InstanceAttributeType AttributeType { get; set; }
        public IEnumerable<string> ChoosenValues { get; set; }
    }
}
