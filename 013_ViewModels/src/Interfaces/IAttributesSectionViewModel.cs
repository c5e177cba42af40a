/*
 * Editable section contract holding a PenetrationEntity that declares AttributeSectionChangedEvent
 * next to the inherited SectionChangedEvent.
 */
using Models;
using System;

namespace ViewModels.Interfaces
{
    public interface IAttributesSectionViewModel : IEditableSectionViewModel
    {
        PenetrationEntity Instance { get; set; }
        event EventHandler AttributeSectionChangedEvent;
    }
}
