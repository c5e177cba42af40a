/*
 * Shows an item's main product as one tappable cell and updates the item when the user picks a
 * product. Tapping opens a value chooser that lists the catalog product names, and the choice
 * comes back to OnMainProductChoosen. That handler either links a catalog product or, when the
 * name is not in the catalog, stores it as a free-text product name and adds it to the custom
 * list. BuildCells with the three lists must run before any choice is handled, because the handler
 * searches productsEntities and customProductsEntities.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using CrossCutting.Interfaces;
using MvvmCross.Logging;
using ViewModels.Interfaces;
using ViewModels.SectionRows.Common;
using System.Linq;
using Models;
using Models.Enums;
using Models.Extensions;
using Models.Messages;

namespace ViewModels.SectionRows
{
    public class MainProductSectionViewModel : CommonProductsSectionViewModel, IMainProductSectionViewModel
    {
        private TextWithActionCellViewModel mainProductCellViewModel;

        public MainProductSectionViewModel(IMvxLog logger, INotificationQueue notificationQueue) : base(logger, notificationQueue)
        {
        }

        public event EventHandler<string> MainProductChangedEvent;

        public override void BuildCells()
        {
            // The negated anchor flag is passed as two of the chooser's arguments.
            var isAnchor = Instance.GetCategoryType() == ItemType.Anchor;

            var mainProductTitle = TextSource.GetText("MainProduct");

            if (mainProductCellViewModel != null)
            {
                Cells.Remove(mainProductCellViewModel);
            }

            // A free-text ProductName takes priority over the linked product's Name, so a custom
            // entry is shown even when a product is also set.
            mainProductCellViewModel = new TextWithActionCellViewModel
            {
                Title = mainProductTitle,
                Detail = !string.IsNullOrEmpty(Instance.ProductName)
                    ? Instance.ProductName
                    : Instance.Product?.Name,

                OnClickCommand = new MvvmCross.Commands.MvxAsyncCommand(async () =>
                {
                    // The current detail is passed as the preselected value, or null when the cell
                    // is empty.
                    await ChooseValueFromSourceCommandExecute(TextSource.GetText("MainProduct"), GetProductNames(), string.IsNullOrEmpty(mainProductCellViewModel.Detail) ? null : mainProductCellViewModel.Detail, OnMainProductChoosen, InstanceAttributeType.MainProduct, !isAnchor, !isAnchor, GetChoosenProducts(false)).ConfigureAwait(false);
                }, () => canNavigate)
            };

            Cells.Add(mainProductCellViewModel);
        }

        public void BuildCells(List<ProductsEntity> productsEntities, List<string> customProductsEntities, List<string> additionalProductsEntities)
        {
            this.productsEntities = productsEntities;
            this.customProductsEntities = customProductsEntities;
            this.additionalProductsEntities = additionalProductsEntities;

            BuildCells();
        }

        /// <summary>
        /// Unlinks the catalog product and keeps only the given text as the product name.
        /// </summary>
        public void ResetProductInfo(string value)
        {
            Instance.ProductId = null;
            Instance.Product = null;
            Instance.ProductName = value;
        }

        /// <summary>
        /// Unlike ResetProductInfo, this sets the name to null, also blanks the cell, and raises no
        /// MainProductChangedEvent.
        /// </summary>
        public void ClearProduct()
        {
            mainProductCellViewModel.Detail = string.Empty;
            Instance.ProductName = null;
            Instance.ProductId = null;
            Instance.Product = null;
        }

        private void OnMainProductChoosen(ValueChosenMessage valueChosenMessage)
        {
            Unsubscribe();

            // The catalog is searched for an exact, case-sensitive name match.
            var selectedProduct = productsEntities.FirstOrDefault(sp => sp.Name == valueChosenMessage.Value);

            if (selectedProduct != null)
            {
                // Choosing the product that is already linked leaves the instance unchanged.
                if (Instance.Product == null || Instance.Product.Id != selectedProduct.Id)
                {
                    Instance.Product = selectedProduct;
                    Instance.ProductId = selectedProduct.Id;
                    Instance.ProductName = string.Empty;
                }
            }
            else
            {
                ResetProductInfo(valueChosenMessage.Value);
                // Empty names and names already in the custom list are not added, so each custom
                // name appears only once.
                if (!string.IsNullOrEmpty(Instance.ProductName) && !customProductsEntities.Contains(Instance.ProductName))
                {
                    customProductsEntities.Add(Instance.ProductName);
                }
            }

            // Linked conditional attributes are reset for the new product; for a free-text choice
            // that product is null.
            ResetValuesOfLinkedConditionalProductTypesAttributes(Instance.Product);

            mainProductCellViewModel.Detail = valueChosenMessage.Value;
            MainProductChangedEvent?.Invoke(this, valueChosenMessage.Value);
        }
    }
}
