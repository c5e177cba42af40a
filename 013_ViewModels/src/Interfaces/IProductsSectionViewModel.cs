/*
 * Editable section contract for products. Cells come from catalog products plus custom and
 * additional string lists. AdditionalProducts holds PenetrationProductEntity entries, and the add
 * and remove events each report one such entry.
 */
using Models;
using System;
using System.Collections.Generic;

namespace ViewModels.Interfaces
{
    public interface IProductsSectionViewModel : IEditableSectionViewModel
    {
        PenetrationEntity Instance { get; set; }
        List<PenetrationProductEntity> AdditionalProducts { get; set; }
        void BuildCells(List<ProductsEntity> productsEntities, List<string> customProductsEntities, List<string> additionalProductsEntities);
        event EventHandler<PenetrationProductEntity> AddAdditionalProductEvent;
        event EventHandler<PenetrationProductEntity> RemoveAdditionalProductEvent;
    }
}
