/*
 * Editable section contract whose cells are built from ProductsEntity records, with a ResetDmcCode
 * operation and a DmcSectionChangedEvent of its own.
 */
using Models;
using System;
using System.Collections.Generic;

namespace ViewModels.Interfaces
{
    public interface IDmcCodeSectionViewModel : IEditableSectionViewModel
    {
        PenetrationEntity Instance { get; set; }
        event EventHandler DmcSectionChangedEvent;
        void BuildCells(List<ProductsEntity> productsEntities);
        void ResetDmcCode();
    }
}
