/*
 * Pairs the currently selected value with the attribute type it belongs to.
 */
using Models.Enums;

namespace ViewModels.NavigationParameters
{
    public class PenetrationAttributeNavigationParameter
    {
        public string SelectedValue { get; set; }
        public InstanceAttributeType PenetrationAttributeType { get; set; }
    }
}
