/*
 * Builds the additional-products section for items that are not anchors: an Add Product button
 * followed by one removable row for each additional product that is not marked deleted. Picking a
 * product in the chooser does not change AdditionalProducts; instead it raises
 * AddAdditionalProductEvent with a new entity for the owner to handle. Removing a row changes the
 * list directly and then raises RemoveAdditionalProductEvent. AdditionalProducts must be set
 * before BuildCells runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using CrossCutting.Interfaces;
using Models;
using Models.Enums;
using Models.Extensions;
using Models.Messages;
using MvvmCross.Commands;
using MvvmCross.Logging;
using ViewModels.Interfaces;
using ViewModels.SectionRows.Common;

namespace ViewModels.SectionRows
{
    public class ProductsSectionViewModel : CommonProductsSectionViewModel, IProductsSectionViewModel
    {
        private ButtonCellViewModel addProductViewCell;

        public ProductsSectionViewModel(IMvxLog logger, INotificationQueue notificationQueue) : base(logger, notificationQueue)
        {
        }

        public event EventHandler<PenetrationProductEntity> AddAdditionalProductEvent;

        public event EventHandler<PenetrationProductEntity> RemoveAdditionalProductEvent;

        public List<PenetrationProductEntity> AdditionalProducts { get; set; }

        public override void BuildCells()
        {
            // Anchors get no cells from this section.
            if (Instance.GetCategoryType() == ItemType.Anchor)
            {
                return;
            }

            // The previous button is removed so that the new one replaces it.
            if (addProductViewCell != null)
            {
                Cells.Remove(addProductViewCell);
            }

            var addProductTitle = TextSource.GetText("AddProduct");
            addProductViewCell = new ButtonCellViewModel
            {
                Title = addProductTitle,
                OnClickCommand = new MvxAsyncCommand(async () =>
            {
                // The chooser opens with no preselected value.
                await ChooseValueFromSourceCommandExecute(TextSource.GetText("ProductTitle"), GetProductNames(), string.Empty, OnAdditionalProductChoosen, InstanceAttributeType.Product, false, false, GetChoosenProducts(true)).ConfigureAwait(false);
            })
            };

            Cells.Add(addProductViewCell);

            var products = AdditionalProducts.Where(x => x.IsDeleted == false).ToList();

            // Rows are numbered from 1 and count only non-deleted products. For example, with
            // three products where the second is deleted, the first and third become numbers 1 and
            // 2.
            for (var i = 0; i < products.Count; i++)
            {
                var penetrationProductEntity = products[i];

                CreateAdditionalProductCell(i + 1, penetrationProductEntity.Name);
            }
        }

        public void BuildCells(List<ProductsEntity> productsEntities, List<string> customProductsEntities, List<string> additionalProductsEntities)
        {
            this.productsEntities = productsEntities;
            this.customProductsEntities = customProductsEntities;
            this.additionalProductsEntities = additionalProductsEntities;
            BuildCells();
        }

        private void OnAdditionalProductChoosen(ValueChosenMessage valueChosenMessage)
        {
            Unsubscribe();

            // A new entity is created only for a name that exactly matches an entry in the product
            // list; a null message or an unknown name is ignored.
            var productName = GetProductNames().FirstOrDefault(p => string.Equals(p, valueChosenMessage?.Value));

            if (productName != null)
            {
                var newProduct = new PenetrationProductEntity
                {
                    Name = productName,
                    SyncStatus = SyncStatus.Updated
                };

                AddAdditionalProductEvent?.Invoke(this, newProduct);
            }
        }

        private void CreateAdditionalProductCell(int number, string productName)
        {
            Cells.Add(new RemovableTextCellViewModel
            {
                Title = $"{TextSource.GetText("ProductTitle")} {number}",
                Detail = productName,
                RemoveCommand = new MvxCommand(() =>
                {
                    // Each row captures the product name rather than the entity, so removal looks
                    // the product up by name again.
                    RemoveAdditionalProductCommandExecute(productName);
                })
            });
        }

        private void RemoveAdditionalProductCommandExecute(string productName)
        {
            // When several products share a name, the first non-deleted one is the one removed.
            var product = AdditionalProducts.FirstOrDefault(p => string.Equals(p.Name, productName) && !p.IsDeleted);
            if (product == null)
            {
                return;
            }

            // A product whose Id is null or 0 is dropped from the list. A product with a real Id
            // is only flagged IsDeleted and marked Updated.
            if (product.Id == null || product.Id == 0)
            {
                AdditionalProducts.Remove(product);
            }
            else
            {
                product.IsDeleted = true;
                product.SyncStatus = SyncStatus.Updated;
            }

            RemoveAdditionalProductEvent?.Invoke(this, product);
        }
    }
}
