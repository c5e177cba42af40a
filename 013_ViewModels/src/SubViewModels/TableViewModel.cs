/*
 * Coordinates the section view models that make up one item's detail table. InitSections hands the
 * sections the same instance, attribute list and navigator and subscribes to section events, which
 * this class re-raises as its own table-level events. The Build methods then fill the sections,
 * and BuildCollection joins the cells of non-empty sections into one list, in an order chosen by
 * item type. ClearTable detaches the handlers and empties every section, so InitSections must run
 * again before the table reacts to section events.
 */
using System;
using System.Collections.Generic;
using CrossCutting;
using CrossCutting.Interfaces;
using Models;
using MvvmCross;
using ViewModels.Interfaces;
using ViewModels.SectionRows;

namespace ViewModels.SubViewModels
{
    /// <summary>
    ///     Table view model.
    /// </summary>
    public class TableViewModel : ITableViewModel
    {
        /// <summary>
        /// Used in BuildCollection only for Anchor items. GetSection never returns it, so
        /// AddCellRowToSection cannot add cells to it, and Unsubscribe detaches nothing from it.
        /// </summary>
        private IAnchorProductAttributesSectionViewModel anchorProductAttributesSectionViewModel;

        /// <summary>
        /// Fallback section: BuildSection and GetSection send any SectionType they do not list
        /// here. InitSections gives it no navigator, and no event of it is subscribed.
        /// </summary>
        private IGeneralSectionViewModel generalSection;

        private ICategorySectionViewModel categorySection;

        private IProductsSectionViewModel productsSection;

        private IAttributesSectionViewModel attributesSection;

        private IDmcCodeSectionViewModel dmcCodeSection;

        private IMainProductSectionViewModel mainProductSection;

        private IApprovalSectionViewModel approvalSection;

        /// <summary>
        ///     Initializes a new instance of the <see cref="TableViewModel" /> class.
        /// </summary>
        /// <param name="mainProductSection"> Main product view model.</param>
        /// <param name="dmcCodeSectionViewModel">DMC code view model.</param>
        /// <param name="attributesSectionViewModel">Attributes view model.</param>
        /// <param name="productsSectionViewModel">Product view model.</param>
        /// <param name="categorySectionViewModel">Category view model.</param>
        /// <param name="generalSectionViewModel">General view model.</param>
        /// <param name="approvalSection">Approval view model.</param>
        /// <param name="anchorProductAttributesSectionViewModel">Anchor product view model.</param>
        public TableViewModel(
            IDmcCodeSectionViewModel dmcCodeSectionViewModel,
            IAttributesSectionViewModel attributesSectionViewModel,
            IProductsSectionViewModel productsSectionViewModel,
            ICategorySectionViewModel categorySectionViewModel,
            IGeneralSectionViewModel generalSectionViewModel,
            IApprovalSectionViewModel approvalSection,
            IMainProductSectionViewModel mainProductSection,
            IAnchorProductAttributesSectionViewModel anchorProductAttributesSectionViewModel)
        {
            generalSection = generalSectionViewModel;
            this.approvalSection = approvalSection;
            this.mainProductSection = mainProductSection;
            this.anchorProductAttributesSectionViewModel = anchorProductAttributesSectionViewModel;
            categorySection = categorySectionViewModel;
            productsSection = productsSectionViewModel;
            attributesSection = attributesSectionViewModel;
            dmcCodeSection = dmcCodeSectionViewModel;
        }

        /// <inheritdoc />
        public event EventHandler RefreshTableEvent;

        /// <inheritdoc />
        public event EventHandler MainProductChangedEvent;

        /// <inheritdoc />
        public event EventHandler<long> CategoryChangedEvent;

        /// <inheritdoc />
        public event EventHandler<PenetrationProductEntity> AddAdditionalProductEvent;

        /// <inheritdoc />
        public event EventHandler<PenetrationProductEntity> RemoveAdditionalProductEvent;

        /// <inheritdoc />
        public event EventHandler<bool> IsViewModelBusyEvent;

        /// <inheritdoc />
        public void AddCellRowToSection(SectionType section, ICellViewModel cell)
        {
            // GetSection maps only Attributes, Products, Category and Dmc. Any other type,
            // including Approval, MainProduct and AnchorAttributes, adds the cell to the general
            // section.
            GetSection(section).AddCell(cell);
        }

        /// <inheritdoc />
        public void ClearTable()
        {
            // Unsubscribe runs first, so no section event is forwarded while cells are cleared.
            // InitSections is the only place that attaches handlers, so it must be called again
            // afterwards.
            Unsubscribe();
            attributesSection.ClearCells();
            categorySection.ClearCells();
            generalSection.ClearCells();
            productsSection.ClearCells();
            dmcCodeSection.ClearCells();
            mainProductSection.ClearCells();
            approvalSection.ClearCells();
            anchorProductAttributesSectionViewModel?.ClearCells();
        }

        /// <inheritdoc />
        public void BuildSection(SectionType sectionType)
        {
            // These parameterless BuildCells calls build from data the sections got in
            // InitSections, unlike the typed Build methods below, which pass entity lists. Any
            // type not listed, such as General, builds the general section.
            switch (sectionType)
            {
                case SectionType.Attributes:
                    attributesSection.BuildCells();
                    break;

                case SectionType.Products:
                    productsSection.BuildCells();
                    break;

                case SectionType.Category:
                    categorySection.BuildCells();
                    break;

                case SectionType.Dmc:
                    dmcCodeSection.BuildCells();
                    break;

                case SectionType.Approval:
                    approvalSection.BuildCells();
                    break;

                case SectionType.MainProduct:
                    mainProductSection.BuildCells();
                    break;

                case SectionType.AnchorAttributes:
                    anchorProductAttributesSectionViewModel.BuildCells();
                    break;

                default:
                    generalSection.BuildCells();
                    break;
            }
        }

        /// <inheritdoc />
        public void InitSections(
            INavigator navigator,
            PenetrationEntity instance,
            List<PenetrationAttributeEntity> attributes,
            List<PenetrationProductEntity> additionalProducts)
        {
            // Each section receives the same instance and the same list references. The products
            // section gets the additional products instead of attributes, and the general section
            // gets no navigator.
            attributesSection.Instance = instance;
            attributesSection.Attributes = attributes;
            attributesSection.Navigator = navigator;

            productsSection.Instance = instance;
            productsSection.AdditionalProducts = additionalProducts;
            productsSection.Navigator = navigator;

            categorySection.Instance = instance;
            categorySection.Attributes = attributes;
            categorySection.Navigator = navigator;

            dmcCodeSection.Instance = instance;
            dmcCodeSection.Attributes = attributes;
            dmcCodeSection.Navigator = navigator;

            generalSection.Instance = instance;
            generalSection.Attributes = attributes;

            approvalSection.Instance = instance;
            approvalSection.Attributes = attributes;
            approvalSection.Navigator = navigator;

            mainProductSection.Instance = instance;
            mainProductSection.Attributes = attributes;
            mainProductSection.Navigator = navigator;

            anchorProductAttributesSectionViewModel.Instance = instance;
            anchorProductAttributesSectionViewModel.Attributes = attributes;
            anchorProductAttributesSectionViewModel.Navigator = navigator;

            // Handlers are added on every call. Calling InitSections twice without ClearTable or
            // Unsubscribe in between attaches each handler again, so each event would be forwarded
            // twice. Both attribute events and the Dmc SectionChangedEvent end in
            // RefreshTableEvent.
            attributesSection.AttributeSectionChangedEvent += RefreshTable;
            attributesSection.SectionChangedEvent += RefreshTable;
            productsSection.AddAdditionalProductEvent += OnAddAdditionalProduct;
            productsSection.RemoveAdditionalProductEvent += OnRemoveAdditionalProduct;
            dmcCodeSection.SectionChangedEvent += RefreshTable;
            dmcCodeSection.DmcSectionChangedEvent += DmcCodeSectionChangedEvent;
            categorySection.CategoryChangedEvent += OnCategoryChanged;
            categorySection.IsViewModelBusyEvent += OnIsViewModelBusy;
            approvalSection.ApprovalChangedEvent += OnApprovalChanged;
            mainProductSection.MainProductChangedEvent += OnMainProductChanged;
        }

        /// <inheritdoc />
        public void BuildCategorySection(List<SubProjectEntity> subProjectEntities)
        {
            categorySection.BuildCells(subProjectEntities);
        }

        /// <inheritdoc />
        public void BuildProductsSection(
            List<ProductsEntity> productsEntities,
            List<string> customProductsEntities,
            List<string> additionalProductsEntities)
        {
            productsSection.BuildCells(productsEntities, customProductsEntities, additionalProductsEntities);
        }

        /// <inheritdoc />
        public void BuildDmcSection(List<ProductsEntity> productsEntities)
        {
            dmcCodeSection.BuildCells(productsEntities);
        }

        /// <inheritdoc />
        public void BuildApprovalSection(List<ProductApprovalEntity> approvalEntities)
        {
            // The approval and main product sections are called with a null-conditional here, so
            // if either is null the call does nothing.
            approvalSection?.BuildCells(approvalEntities);
        }

        /// <inheritdoc />
        public void BuildMainProductSection(
            List<ProductsEntity> productsEntities,
            List<string> customProductsEntities,
            List<string> additionalProductsEntities)
        {
            mainProductSection?.BuildCells(productsEntities, customProductsEntities, additionalProductsEntities);
        }

        /// <inheritdoc />
        public List<ICellViewModel> BuildCollection(ItemType itemType)
        {
            // An Anchor item yields cells from main product, DMC, products, anchor attributes,
            // attributes, category, approval, then general. Any other type yields main product,
            // approval, products, attributes, category, then general, without the DMC or anchor
            // attribute cells. Sections without items are skipped in both cases.
            var list = new List<ICellViewModel>();
            if (itemType == ItemType.Anchor)
            {
                BuildCellsForAnchor(list);
            }
            else
            {
                BuildCellsByDefault(list);
            }

            return list;
        }

        /// <summary>
        /// The order of these calls is the order of cells in the returned list.
        /// </summary>
        private void BuildCellsByDefault(List<ICellViewModel> list)
        {
            AddCellsFromSection(mainProductSection, list);
            AddCellsFromSection(approvalSection, list);
            AddCellsFromSection(productsSection, list);
            AddCellsFromSection(attributesSection, list);
            AddCellsFromSection(categorySection, list);
            AddCellsFromSection(generalSection, list);
        }

        private void BuildCellsForAnchor(List<ICellViewModel> list)
        {
            AddCellsFromSection(mainProductSection, list);
            AddCellsFromSection(dmcCodeSection, list);
            AddCellsFromSection(productsSection, list);
            AddCellsFromSection(anchorProductAttributesSectionViewModel, list);
            AddCellsFromSection(attributesSection, list);
            AddCellsFromSection(categorySection, list);
            AddCellsFromSection(approvalSection, list);
            AddCellsFromSection(generalSection, list);
        }

        /// <inheritdoc />
        public void Unsubscribe()
        {
            // Each section is null-checked on its own so the rest are still detached if one is
            // missing. Removing a delegate that was never added leaves a C# event unchanged, so
            // this can run before InitSections.
            if (attributesSection != null)
            {
                attributesSection.AttributeSectionChangedEvent -= RefreshTable;
                attributesSection.SectionChangedEvent -= RefreshTable;
            }

            if (productsSection != null)
            {
                productsSection.AddAdditionalProductEvent -= OnAddAdditionalProduct;
                productsSection.RemoveAdditionalProductEvent -= OnRemoveAdditionalProduct;
            }

            if (dmcCodeSection != null)
            {
                dmcCodeSection.SectionChangedEvent -= RefreshTable;
                dmcCodeSection.DmcSectionChangedEvent -= DmcCodeSectionChangedEvent;
                // The Dmc section is the only one also told to unsubscribe itself.
                dmcCodeSection.Unsubscribe();
            }

            if (categorySection != null)
            {
                categorySection.CategoryChangedEvent -= OnCategoryChanged;
                categorySection.IsViewModelBusyEvent -= OnIsViewModelBusy;
            }

            if (approvalSection != null)
            {
                approvalSection.ApprovalChangedEvent -= OnApprovalChanged;
            }

            if (mainProductSection != null)
            {
                mainProductSection.MainProductChangedEvent -= OnMainProductChanged;
            }
        }

        /// <summary>
        /// Forwards with null EventArgs, as OnApprovalChanged does, so RefreshTableEvent listeners
        /// cannot rely on e being non-null.
        /// </summary>
        private void DmcCodeSectionChangedEvent(object sender, EventArgs e)
        {
            RefreshTable(sender, null);
        }

        /// <summary>
        /// A category change clears the chosen approval, the main product and the approval
        /// attributes before CategoryChangedEvent is raised. Listeners therefore see the cleared
        /// state, along with the same sender and long value the category section sent.
        /// </summary>
        private void OnCategoryChanged(object sender, long e)
        {
            approvalSection?.ClearApproval();
            mainProductSection?.ClearProduct();
            approvalSection?.ClearApprovalAttributes();
            RefreshSections(sender, e);
        }

        private void RefreshSections(object sender, long e)
        {
            CategoryChangedEvent?.Invoke(sender, e);
        }

        private void RefreshTable(object sender, EventArgs e)
        {
            RefreshTableEvent?.Invoke(sender, e);
        }

        /// <summary>
        /// A new main product resets the DMC code only when the DMC section has items, and it
        /// always clears the approval. The product string is not forwarded; MainProductChangedEvent
        /// carries empty EventArgs.
        /// </summary>
        private void OnMainProductChanged(object sender, string e)
        {
            if (dmcCodeSection.HasItems())
            {
                dmcCodeSection.ResetDmcCode();
            }

            approvalSection?.ClearApproval();
            MainProductChangedEvent?.Invoke(sender, new EventArgs());
        }

        /// <summary>
        /// This handler and the two additional-product handlers below re-raise with this table as
        /// sender. RefreshTableEvent and CategoryChangedEvent keep the section as sender.
        /// </summary>
        private void OnIsViewModelBusy(object sender, bool isBusy)
        {
            IsViewModelBusyEvent?.Invoke(this, isBusy);
        }

        private void OnRemoveAdditionalProduct(object sender, PenetrationProductEntity product)
        {
            RemoveAdditionalProductEvent?.Invoke(this, product);
        }

        private void OnAddAdditionalProduct(object sender, PenetrationProductEntity product)
        {
            AddAdditionalProductEvent?.Invoke(this, product);
        }

        private void OnApprovalChanged(object sender, string approval)
        {
            RefreshTable(sender, null);
        }

        /// <summary>
        /// Only four section types have their own case. Every other value falls through to the
        /// general section, so callers never get null back.
        /// </summary>
        private ISectionViewModel GetSection(SectionType type)
        {
            ISectionViewModel sectionViewModel;
            switch (type)
            {
                case SectionType.Attributes:
                    sectionViewModel = attributesSection;
                    break;

                case SectionType.Products:
                    sectionViewModel = productsSection;
                    break;

                case SectionType.Category:
                    sectionViewModel = categorySection;
                    break;

                case SectionType.Dmc:
                    sectionViewModel = dmcCodeSection;
                    break;

                default:
                    sectionViewModel = generalSection;
                    break;
            }

            return sectionViewModel;
        }

        private void AddCellsFromSection(
            ISectionViewModel sectionViewModel,
            List<ICellViewModel> cellsCollection)
        {
            // HasItems guards the AddRange, so a section with no items adds nothing. The section's
            // cells are appended in their own order after the cells already in the list.
            if (sectionViewModel.HasItems())
            {
                cellsCollection.AddRange(sectionViewModel.Cells);
            }
        }
    }
}
