/*
 * Contract for a table made of sections identified by SectionType. InitSections hands over the
 * shared state, and each Build*Section method fills one section from its own source data. Single
 * cells can be added to a section, or the whole table cleared. Events expose category, main
 * product, additional product and busy-state changes, plus a table refresh, to whoever owns the
 * table.
 */
using Models;
using System.Collections.Generic;
using ViewModels.SubViewModels.ItemsViewModel;
using ViewModels.SubViewModels;
using ViewModels.SectionRows;
using System;

namespace ViewModels.Interfaces
{
    public interface ITableViewModel
    {

        event EventHandler RefreshTableEvent;
        /// <summary>
        /// Unlike the main product section's EventHandler&lt;string&gt;, this event carries no
        /// payload.
        /// </summary>
        event EventHandler MainProductChangedEvent;
        event EventHandler<long> CategoryChangedEvent;
        event EventHandler<PenetrationProductEntity> AddAdditionalProductEvent;
        event EventHandler<PenetrationProductEntity> RemoveAdditionalProductEvent;
        event EventHandler<bool> IsViewModelBusyEvent;

        void AddCellRowToSection(SectionType section, ICellViewModel cell);
        void ClearTable();
        void BuildSection(SectionType sectionType);
        /// <summary>
        /// Takes the same state the section interfaces expose as Navigator, Instance, Attributes
        /// and AdditionalProducts.
        /// </summary>
        void InitSections(INavigator navigator, PenetrationEntity instance, List<PenetrationAttributeEntity> attributes, List<PenetrationProductEntity> additionalProducts);
        void BuildCategorySection(List<SubProjectEntity> subProjectEntities);
        void BuildProductsSection(List<ProductsEntity> productsEntities, List<string> customProductsEntities, List<string> additionalProductsEntities);
        void BuildDmcSection(List<ProductsEntity> productsEntities);
        void BuildApprovalSection(List<ProductApprovalEntity> approvalEntities);
        void BuildMainProductSection(List<ProductsEntity> productsEntities, List<string> customProductsEntities, List<string> additionalProductsEntities);
        void Unsubscribe();

        /// <summary>
        /// Keyed by ItemType rather than SectionType, so it stands apart from the per-section
        /// builders above.
        /// </summary>
        List<ICellViewModel> BuildCollection(ItemType itemType);
    }
}
