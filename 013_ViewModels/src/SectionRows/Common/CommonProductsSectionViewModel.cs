/*
 * Base for editable sections that deal with the products of the penetration in Instance. It keeps
 * three product lists that subclasses fill, and builds name lists from them and from Instance.
 * GetChoosenProducts collects the main product and the additional products that are not deleted,
 * while GetProductNames merges the names from all three lists into one list without duplicates.
 */
using CrossCutting.Enums;
using CrossCutting.Interfaces;
using Models;
using MvvmCross.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ViewModels.SectionRows.Common
{
    public abstract class CommonProductsSectionViewModel : EditableSectionViewModel
    {
        private readonly IMvxLog logger;
        private readonly INotificationQueue notificationQueue;
        /// <summary>
        /// These three lists start empty rather than null; together they are the input of
        /// GetProductNames.
        /// </summary>
        protected List<string> customProductsEntities;
        protected List<string> additionalProductsEntities;
        protected List<ProductsEntity> productsEntities;

        public CommonProductsSectionViewModel(IMvxLog logger, INotificationQueue notificationQueue)
        {
            this.logger = logger;
            this.notificationQueue = notificationQueue;
            customProductsEntities = new List<string>();
            productsEntities = new List<ProductsEntity>();
            additionalProductsEntities = new List<string>();
        }

        public PenetrationEntity Instance { get; set; }

        protected IEnumerable<string> GetChoosenProducts(bool withMainProduct = false)
        {
            var choosenProducts = new List<string>();

            // Any failure, such as Instance being null, is logged and reported as an unknown
            // error, and the names gathered up to that point are still returned.
            try
            {
                if (withMainProduct)
                {
                    // The linked Product's name wins and ProductName is the fallback; when both
                    // are null, a null entry is added.
                    var productName = Instance.Product?.Name ?? Instance.ProductName;
                    choosenProducts.Add(productName);
                }

                if (Instance.PenetrationAdditionalProducts != null)
                    choosenProducts.AddRange(Instance.PenetrationAdditionalProducts.Where(x => !x.IsDeleted)
                        .Select(x => x.Name));
            }
            catch (Exception e)
            {
                logger.ErrorException("MainProductSectionViewModel Failed to get choosen products", e);
                notificationQueue.SetError(ErrorState.UnknownException);
            }

            return choosenProducts;
        }

        protected IEnumerable<string> GetProductNames()
        {
            var productsNames = productsEntities != null
                ? productsEntities.Select(sp => sp.Name).ToList()
                : new List<string>();

            if (customProductsEntities != null)
            {
                // Union drops duplicates and keeps first-seen order: entities [A, B] and custom
                // names [B, C] give [A, B, C].
                productsNames = productsNames.Union(customProductsEntities).ToList();
            }

            if (additionalProductsEntities != null)
            {
                productsNames = productsNames.Union(additionalProductsEntities).ToList();
            }

            return productsNames;
        }
    }
}
