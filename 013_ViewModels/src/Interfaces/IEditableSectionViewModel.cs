/*
 * Base contract for sections that can be edited: on top of the cell members it carries a
 * navigator, an attribute list, busy and change events, and an Unsubscribe call.
 */
using Models;
using System;
using System.Collections.Generic;

namespace ViewModels.Interfaces
{
    public interface IEditableSectionViewModel : ISectionViewModel
    {
        event EventHandler<bool> IsViewModelBusyEvent;
        event EventHandler SectionChangedEvent;
        INavigator Navigator { get; set; }
        List<PenetrationAttributeEntity> Attributes { get; set; }
        void Unsubscribe();
    }
}
