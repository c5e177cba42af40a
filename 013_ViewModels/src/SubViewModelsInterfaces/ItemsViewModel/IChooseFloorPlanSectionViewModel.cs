/*
 * Floor plan picker contract: Setup supplies the choices, the current selection and an
 * isChangeBySelection flag.
 */
using System.Collections.Generic;

namespace ViewModels.SubViewModelsInterfaces.ItemsViewModel
{
    public interface IChooseFloorPlanSectionViewModel
    {
        string SelectedValue { get; set; }
        void Setup(List<string> source, string selectedValue, bool isChangeBySelection);
    }
}
