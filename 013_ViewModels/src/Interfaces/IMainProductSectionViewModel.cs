/*
 * Editable section contract for the main product. BuildCells takes catalog products plus custom
 * and additional product string lists. MainProductChangedEvent reports changes with a string.
 */
using Models;
using System;
using System.Collections.Generic;

namespace ViewModels.Interfaces
{
    public interface IMainProductSectionViewModel : IEditableSectionViewModel
    {
        PenetrationEntity Instance { get; set; }
        event EventHandler<string> MainProductChangedEvent;
        void BuildCells(List<ProductsEntity> productsEntities, List<string> customProductsEntities, List<string> additionalProductsEntities);
        void ClearProduct();
    }
}
