/*
 * Holds a title, the candidate strings and the currently selected value for choosing a floor plan.
 */
using System.Collections.Generic;

namespace ViewModels.NavigationParameters
{
    public class ChooseFloorPlanNavigationParameters
    {
        public string Title { get; set; }
        public IEnumerable<string> Source { get; set; }
        public string SelectedValue { get; set; }
    }
}
