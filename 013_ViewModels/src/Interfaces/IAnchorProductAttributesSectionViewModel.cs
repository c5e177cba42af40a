/*
 * Editable section contract that adds a settable PenetrationEntity Instance to the inherited
 * editable-section members.
 */
using Models;

namespace ViewModels.Interfaces
{
    public interface IAnchorProductAttributesSectionViewModel : IEditableSectionViewModel
    {
        PenetrationEntity Instance { get; set; }
    }
}
