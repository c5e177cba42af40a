/*
 * Backs the info section of the item details page for one penetration entity. Setup stores the
 * sub-project list and the parent page model, assigns the penetration, and derives the item type
 * and color. It then loads product lists and approvals and builds the cell list through the
 * injected table view model. The table raises events for category change, main-product change,
 * added or removed additional products, refresh and busy state. The handlers update the
 * penetration, reload data, rebuild the cells, and forward busy state and ItemChangedEvent to
 * listeners. Setup must run before any table event or label change, because these read
 * Penetration, subProjectEntities and itemDetailsPageViewModel; Unsubscribe detaches the handlers.
 */
using BusinessLogic.Interfaces;
using Models;
using Models.Extensions;
using MvvmCross.Commands;
using MvvmCross.Localization;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ViewModels.Interfaces;
using ViewModels.SectionRows;
using ViewModels.SubViewModelsInterfaces.ItemDetailsViewModels;

namespace ViewModels.SubViewModels.ItemDetailsViewModels
{
    public class ItemDetailsInfoViewModel : MvxViewModel, IItemDetailsInfoViewModel, ICommonItemDetailsSubview
    {
        private readonly IMvxLanguageBinder textSource;
        private readonly IPenetrationService penetrationService;
        private readonly IPenetrationValidationService penetrationValidationService;
        private readonly IPenetrationAttributeService penetrationAttributeService;
        private readonly IProductsService productsService;
        private readonly ITableViewModel table;
        private readonly IColorService colorService;

        /// <summary>
        /// The three product lists start empty in the constructor and are replaced by
        /// SetupProducts; subProjectEntities stays null until Setup.
        /// </summary>
        private List<ProductsEntity> productsEntities;
        private List<string> customProductsEntities;
        private List<string> additionalProductsEntities;
        private List<SubProjectEntity> subProjectEntities;
        private ItemDetailsPageViewModel itemDetailsPageViewModel;

        public ItemDetailsInfoViewModel(IPenetrationService penetrationService, IPenetrationValidationService penetrationValidationService, IPenetrationAttributeService penetrationAttributeService, IProductsService productsService, ITableViewModel tableViewModel, IColorService colorService)
        {
            // Private localization binder used for the placeholder text.
            textSource = new MvxLanguageBinder(string.Empty, string.Empty);
            this.penetrationService = penetrationService;
            this.penetrationValidationService = penetrationValidationService;
            this.penetrationAttributeService = penetrationAttributeService;
            this.productsService = productsService;
            customProductsEntities = new List<string>();
            additionalProductsEntities = new List<string>();
            productsEntities = new List<ProductsEntity>();
            ValidateItemLabelCommand = new MvxCommand(ValidateItemLabelCommandExecute);
            // The int parameter is the number of copies; the command can execute only while
            // ItemType is not Point.
            CopyItemCommand = new MvxAsyncCommand<int>(CopyItemCommandExecute, x=>this.ItemType != ItemType.Point);
            table = tableViewModel;
            this.colorService = colorService;
            // These six handlers stay attached until Unsubscribe removes them.
            table.AddAdditionalProductEvent += OnAddAdditionalProduct;
            table.RemoveAdditionalProductEvent += OnRemoveAdditionalProduct;
            table.IsViewModelBusyEvent += OnIsViewModelBusy;
            table.RefreshTableEvent += OnTableRefresh;
            table.MainProductChangedEvent += OnMainProductChanged;
            table.CategoryChangedEvent += OnCategoryChanged;
        }

        public event EventHandler<bool> IsViewModelBusyEvent;
        public event EventHandler<long> CategoryChangedEvent;
        public event EventHandler ItemChangedEvent;

        /// <summary>
        /// Returns a fresh binder on every read, separate from the textSource field.
        /// </summary>
        public IMvxLanguageBinder TextSource => new MvxLanguageBinder(string.Empty, string.Empty);

        private List<ICellViewModel> cells;

        public List<ICellViewModel> Cells
        {
            get { return cells; }
            private set
            {
                // Equals on lists compares references, so assigning the same list instance raises
                // nothing, even if its contents changed.
                if (Equals(Cells, value))
                {
                    return;
                }

                cells = value;
                RaisePropertyChanged(() => Cells);
            }
        }

        private PenetrationEntity penetration;

        public PenetrationEntity Penetration
        {
            get { return penetration; }
            private set
            {
                if (Equals(penetration, value))
                {
                    return;
                }

                penetration = value;
                // ItemLabel is computed from the penetration, so it is announced together with it.
                RaisePropertyChanged(() => ItemLabel);
                RaisePropertyChanged(() => Penetration);
            }
        }

        public string ItemLabel
        {
            // Reads "" when there is no penetration.
            get { return Penetration?.PenetrationLabel ?? string.Empty; }
            set
            {
                if (string.Equals(ItemLabel, value, StringComparison.Ordinal))
                {
                    return;
                }

                // Without a penetration the value is not stored, yet PropertyChanged is still
                // raised. For example, setting "A1" then reads back "" and ItemChangedEvent does
                // not fire.
                if (Penetration != null)
                {
                    Penetration.PenetrationLabel = value;
                    ItemChangedEvent?.Invoke(this, null);
                }

                RaisePropertyChanged(() => ItemLabel);
            }
        }

        private ItemType itemType;

        public ItemType ItemType
        {
            get { return itemType; }

            set
            {
                if (itemType == value)
                {
                    return;
                }

                itemType = value;
                RaisePropertyChanged(() => ItemType);
            }
        }

        private string color;
        public string Color
        {
            get { return color; }
            set
            {
                if (string.Equals(color, value, StringComparison.Ordinal))
                {
                    return;
                }

                color = value;
                RaisePropertyChanged(() => Color);
            }
        }

        /// <summary>
        /// Passed straight through from the validation service.
        /// </summary>
        public int ItemLabelMaxLength => penetrationValidationService.ItemLabelMaxLength;

        private bool isItemLabelInValid;

        public bool IsItemLabelInValid
        {
            get { return isItemLabelInValid; }
            set
            {
                if (isItemLabelInValid == value)
                {
                    return;
                }
                isItemLabelInValid = value;
                RaisePropertyChanged(() => IsItemLabelInValid);
            }
        }

        /// <summary>
        /// Two localized strings joined by one space.
        /// </summary>
        public string ItemLabelPlaceholder => textSource.GetText("ItemLabelPlaceholder") + " " + textSource.GetText("Asteriks");

        private string errorItemLabel;
        public string ErrorItemLabel
        {
            get { return errorItemLabel; }
            set
            {
                if (string.Equals(errorItemLabel, value, StringComparison.Ordinal))
                {
                    return;
                }

                errorItemLabel = value;
                RaisePropertyChanged(() => ErrorItemLabel);
            }
        }

        #region Commands
        private IMvxCommand validateItemLabelCommand;

        public IMvxCommand ValidateItemLabelCommand
        {
            get { return validateItemLabelCommand; }
            set
            {
                if (Equals(validateItemLabelCommand, value))
                {
                    return;
                }

                validateItemLabelCommand = value;
                RaisePropertyChanged(() => ValidateItemLabelCommand);
            }
        }

        public IMvxAsyncCommand<int> CopyItemCommand { get; }

        #endregion


        /// <summary>
        /// The order matters. Penetration is set before ItemType and SetColor, because SetColor
        /// matches Penetration.CategoryId against subProjectEntities. Products and approvals load
        /// before RefreshTable because SetTable hands those lists to the table builders.
        /// Penetration must not be null, since SetupProducts reads its ProjectId.
        /// </summary>
        public async Task Setup(PenetrationEntity penetration, List<SubProjectEntity> subProjectEntities, ItemDetailsPageViewModel itemDetailsPageViewModel)
        {
            this.subProjectEntities = subProjectEntities;
            this.itemDetailsPageViewModel = itemDetailsPageViewModel;
            Penetration = penetration;
            ItemType = penetration.GetCategoryType();
            SetColor();
            SetupCopyViewModel();
            await SetupProducts().ConfigureAwait(false);
            await SetupApprovals().ConfigureAwait(false);
            RefreshTable();
        }

        private CopyItemDialogPageViewModel copyItemDialogPageViewModel;

        public CopyItemDialogPageViewModel CopyItemDialogPageViewModel
        {
            get { return copyItemDialogPageViewModel; }
            set
            {
                if (Equals(copyItemDialogPageViewModel, value))
                {
                    return;
                }

                copyItemDialogPageViewModel = value;

                RaisePropertyChanged(() => CopyItemDialogPageViewModel);
            }
        }

        /// <summary>
        /// The copy dialog is created once; later Setup calls keep the existing one. It shares this
        /// view model's CopyItemCommand, so its Point-type guard applies there too.
        /// </summary>
        private void SetupCopyViewModel()
        {
            if (this.CopyItemDialogPageViewModel != null)
            {
                return;
            }

            this.CopyItemDialogPageViewModel = new CopyItemDialogPageViewModel("SaveAndCopyText")
            {
                CopyItemCommand = this.CopyItemCommand
            };
        }

        private async Task SetupProducts()
        {
            // All three lists are queried by the penetration's current project and category, so a
            // category change needs this to run again.
            productsEntities = await productsService.GetProducts(Penetration.ProjectId, Penetration.CategoryId).ConfigureAwait(false);
            customProductsEntities = await productsService.GetCustomProductsName(Penetration.ProjectId, Penetration.CategoryId).ConfigureAwait(false);
            additionalProductsEntities = await productsService.GetAdditionalProductsName(Penetration.ProjectId, Penetration.CategoryId).ConfigureAwait(false);
        }

        private List<ProductApprovalEntity> approvalsEntities;

        /// <summary>
        /// Approvals depend on the selected product. With no ProductId the list is empty rather
        /// than null, so BuildApprovalSection always gets a list.
        /// </summary>
        private async Task SetupApprovals()
        {
            if (Penetration.ProductId != null)
            {
                approvalsEntities = await productsService.GetApprovals(Penetration.ProjectId, Penetration.CategoryId, Penetration.ProductId.Value).ConfigureAwait(false);
            }
            else
            {
                approvalsEntities = new List<ProductApprovalEntity>();
            }
        }

        /// <summary>
        /// Returns NotSet when no penetration is assigned; otherwise the type comes from the
        /// penetration's category.
        /// </summary>
        private ItemType GetItemType()
        {
            if (Penetration == null)
            {
                return ItemType.NotSet;
            }

            return Penetration.GetCategoryType();
        }

        /// <summary>
        /// Sections are built in this fixed order, then the cell list is produced for the
        /// penetration's category type and assigned to Cells.
        /// </summary>
        private void SetTable()
        {
            table.BuildSection(SectionType.General);
            table.BuildDmcSection(productsEntities);
            table.BuildCategorySection(subProjectEntities);
            table.BuildProductsSection(productsEntities, customProductsEntities, additionalProductsEntities);
            table.BuildSection(SectionType.Attributes);
            table.BuildApprovalSection(approvalsEntities);
            table.BuildMainProductSection(productsEntities, customProductsEntities, additionalProductsEntities);
            table.BuildSection(SectionType.AnchorAttributes);
            Cells = table.BuildCollection(Penetration.GetCategoryType());
        }

        /// <summary>
        /// Clears the table and initializes it from the current penetration, its attributes and
        /// additional products before building, so each rebuild starts from empty state.
        /// </summary>
        private void RefreshTable()
        {
            table.ClearTable();
            table.InitSections(itemDetailsPageViewModel, Penetration, Penetration.PenetrationAttributes, Penetration.PenetrationAdditionalProducts);
            SetTable();
        }

        /// <summary>
        /// Approvals are reloaded for the new main product before the refresh, so the rebuilt
        /// approval section reflects the new ProductId.
        /// </summary>
        private async void OnMainProductChanged(object sender, EventArgs e)
        {
            await SetupApprovals().ConfigureAwait(false);
            OnTableRefresh(sender, e);
        }

        public Task<bool> IsSyncInProgress()
        {
            return this.itemDetailsPageViewModel.IsSyncInProgress();
        }

        /// <summary>
        /// Gets the next number for the current category. The label is replaced only if it still
        /// equals the old number as text. For example, number 7 with label "7" and next number 12
        /// gives label "12"; a label "Wall-A" is kept while the number still becomes 12.
        /// </summary>
        private async Task AssignNumber()
        {
            long penetrationNumber = await penetrationService.GetNextPenetrationNumber(Penetration.ProjectId, Penetration.CategoryId).ConfigureAwait(false);

            if (Penetration.PenetrationLabel == Penetration.PenetrationNumber.ToString())
            {
                ItemLabel = penetrationNumber.ToString();
            }

            Penetration.PenetrationNumber = penetrationNumber;
        }

        /// <summary>
        /// The invalid flag is cleared before the penetration is passed to the validation service.
        /// </summary>
        private async void ValidateItemLabelCommandExecute()
        {
            IsItemLabelInValid = false;
            await penetrationValidationService.ValidatePenetrationLabel(Penetration).ConfigureAwait(false);
        }

        /// <summary>
        /// Saving and copying are delegated to the parent page model, with itemsCount passed
        /// through.
        /// </summary>
        private async Task CopyItemCommandExecute(int itemsCount)
        {
            await this.itemDetailsPageViewModel.SaveItemAndCreateCopies(itemsCount).ConfigureAwait(false);
        }

        /// <summary>
        /// Existing attributes are cleared and then refilled by the attribute service for the
        /// penetration as it now stands.
        /// </summary>
        private async Task ResetAttributes()
        {
            Penetration.PenetrationAttributes?.Clear();
            await penetrationAttributeService.FillAttributes(Penetration).ConfigureAwait(false);
        }

        private void ClearAdditinalProductsProducts()
        {
            Penetration.PenetrationAdditionalProducts.Clear();
        }

        /// <summary>
        /// Handles a category switch as one busy-wrapped sequence. First the type and color are
        /// set, the category id is stored, and listeners are notified. Then a new number is
        /// assigned, additional products are cleared, products and approvals are reloaded under the
        /// new category, attributes are reset, and the table is rebuilt.
        /// </summary>
        private async void OnCategoryChanged(object sender, long categoryId)
        {
            IsViewModelBusyEvent?.Invoke(this, true);
            // The category section has already set Penetration.CategoryId, so SetColor looks the
            // color up with the new category.
            ItemType = PenetrationExtensions.CategoryToType(categoryId);

            SetColor();
 
            Penetration.CategoryId = categoryId;

            CategoryChangedEvent?.Invoke(this, categoryId);
            await RaisePropertyChanged(() => ItemType).ConfigureAwait(false);
            // Runs after CategoryId is stored, so numbering comes from the new category.
            await AssignNumber().ConfigureAwait(false);
            ClearAdditinalProductsProducts();
            await SetupProducts().ConfigureAwait(false);
            await SetupApprovals().ConfigureAwait(false);
            await ResetAttributes().ConfigureAwait(false);
            RefreshTable();

            IsViewModelBusyEvent?.Invoke(this, false);
        }

        /// <summary>
        /// ItemChangedEvent fires before the synchronous rebuild, and busy is set true then false
        /// around it.
        /// </summary>
        private void OnTableRefresh(object sender, EventArgs e)
        {
            IsViewModelBusyEvent?.Invoke(this, true);
            ItemChangedEvent?.Invoke(this, null);
            RefreshTable();
            IsViewModelBusyEvent?.Invoke(this, false);
        }



        /// <summary>
        /// The additional-products list is not changed here; the rebuild reads
        /// PenetrationAdditionalProducts as it currently is.
        /// </summary>
        private void OnRemoveAdditionalProduct(object sender, PenetrationProductEntity product)
        {
            ItemChangedEvent?.Invoke(this, null);
            RefreshTable();
        }

        /// <summary>
        /// The product is appended to the penetration before the rebuild, so the new table includes
        /// it.
        /// </summary>
        private void OnAddAdditionalProduct(object sender, PenetrationProductEntity product)
        {
            ItemChangedEvent?.Invoke(this, null);
            Penetration.PenetrationAdditionalProducts.Add(product);
            RefreshTable();
        }

        private void OnIsViewModelBusy(object sender, bool isBusy)
        {
            IsViewModelBusyEvent?.Invoke(this, isBusy);
        }

        /// <summary>
        /// Removes the same six handlers attached in the constructor and then lets the table
        /// unsubscribe its own handlers.
        /// </summary>
        public void Unsubscribe()
        {
            if (table != null)
            {
                table.CategoryChangedEvent -= OnCategoryChanged;
                table.RefreshTableEvent -= OnTableRefresh;
                table.AddAdditionalProductEvent -= OnAddAdditionalProduct;
                table.RemoveAdditionalProductEvent -= OnRemoveAdditionalProduct;
                table.IsViewModelBusyEvent -= OnIsViewModelBusy;
                table.MainProductChangedEvent -= OnMainProductChanged;
                table.Unsubscribe();
            }
        }

        /// <summary>
        /// Uses the sub-project entry whose CategoryId matches the penetration. If none matches,
        /// the color service receives the item type with a null category color.
        /// </summary>
        private void SetColor()
        {
            var subProjectCategory = subProjectEntities.FirstOrDefault(x => x.CategoryId == this.Penetration.CategoryId);

            this.Color = this.colorService.GetColor(ItemType, subProjectCategory?.CategoryColor);
        }
    }
}
