/*
 * Editable section contract whose cells are built from SubProjectEntity records;
 * CategoryChangedEvent carries a long payload.
 */
using Models;
using System;
using System.Collections.Generic;

namespace ViewModels.Interfaces
{
    public interface ICategorySectionViewModel : IEditableSectionViewModel
    {
        PenetrationEntity Instance { get; set; }
        event EventHandler<long> CategoryChangedEvent;
        void BuildCells(List<SubProjectEntity> subProjectEntities);
    }
}
