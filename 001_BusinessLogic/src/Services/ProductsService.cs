/*
 * Reads product data for a project category and manages the additional products attached to
 * penetrations. The lookups filter the product, approval and penetration repositories by project
 * and category id. The range methods pass lists straight through to the penetration product
 * repository. CopyPenetrationAdditionalProducts builds new, unsaved product rows for a copied
 * penetration, taking fresh ids from the id provider.
 */
using DataAccess.Database.Repositories;
using DataAccess.Interfaces;
using Models;
using System.Threading.Tasks;

namespace BusinessLogic.Services
{
    using BusinessLogic.Interfaces;
    using CrossCutting.Extensions;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;

    public class ProductsService : IProductsService
    {
        private readonly IRepository<ProductsEntity> productRepository;
        private readonly IRepository<ProductApprovalEntity> approvalRepository;
        private readonly IRepository<PenetrationEntity> penetrationRepository;
        private readonly IPenetrationProductRepository penetrationProductRepository;
        /// <summary>
        /// Supplies both the Id and the ApplyOrder of each copied row, one call of each per row.
        /// </summary>
        private readonly IIdProvider idProvider;

        public ProductsService(
            IRepository<ProductsEntity> productRepository,
            IRepository<ProductApprovalEntity> approvalRepository,
            IRepository<PenetrationEntity> penetrationRepository,
            IPenetrationProductRepository penetrationProductRepository,
            IIdProvider idProvider)
        {
            this.productRepository = productRepository;
            this.approvalRepository = approvalRepository;
            this.penetrationRepository = penetrationRepository;
            this.penetrationProductRepository = penetrationProductRepository;
            this.idProvider = idProvider;
        }

        /// <summary>
        /// Approvals must match all three ids; an approval for the same product in another category
        /// or project is not returned.
        /// </summary>
        public Task<List<ProductApprovalEntity>> GetApprovals(long projectId, long categoryId, long productId)
        {
            return this.approvalRepository.GetAllAsync(a => a.ProjectId == projectId && a.CategoryId == categoryId && a.ProductId == productId);
        }

        public Task<List<ProductsEntity>> GetProducts(long projectId, long categoryId)
        {
            return this.productRepository.GetAllAsync(p => p.ProjectId == projectId && p.CategoryId == categoryId);
        }

        /// <summary>
        /// Only penetrations with a non-null, non-empty ProductName are read, giving one entry per
        /// matching penetration; a name used on several penetrations therefore appears several
        /// times.
        /// </summary>
        public async Task<List<string>> GetCustomProductsName(long projectId, long categoryId)
        {
            return (await this.penetrationRepository.GetAllAsync(p => p.ProjectId == projectId && p.CategoryId == categoryId && p.ProductName != null && p.ProductName != string.Empty))
                .Select(s => s.ProductName)
                .ToList();
        }

        /// <summary>
        /// Names come from the additional-product rows the repository returns for the project and
        /// category; duplicates are kept and null names are not filtered out.
        /// </summary>
        public async Task<List<string>> GetAdditionalProductsName(long projectId, long categoryId)
        {
            return (await this.penetrationProductRepository.GetAll(projectId, categoryId)).Select(x => x.Name).ToList();
        }

        /// <summary>
        /// These three methods hand the list to the repository unchanged; unlike
        /// CopyPenetrationAdditionalProducts, they set no ids, ApplyOrder or sync status.
        /// </summary>
        public Task RemoveRangeAsync(List<PenetrationProductEntity> products)
        {
            return this.penetrationProductRepository.RemoveRangeAsync(products);
        }

        public Task UpdateRangeAsync(List<PenetrationProductEntity> products)
        {
            return this.penetrationProductRepository.UpdateRangeAsync(products);
        }

        public Task AddRangeAsync(List<PenetrationProductEntity> products)
        {
            return this.penetrationProductRepository.AddRangeAsync(products);
        }

        /// <summary>
        /// The returned entities are not saved; persisting them takes a separate call such as
        /// AddRangeAsync. An empty input list gives an empty result, and the source entities are
        /// not modified.
        /// </summary>
        public List<PenetrationProductEntity> CopyPenetrationAdditionalProducts(PenetrationEntity copyPenetration, List<PenetrationProductEntity> penetrationProductEntities)
        {
            var penetrationProducts = new List<PenetrationProductEntity>();
            foreach (var penetrationProductEntity in penetrationProductEntities)
            {
                // Each copy gets a fresh Id and ApplyOrder and is marked Updated, so sync uploads
                // it as a new record. It is linked to the copy's Id and LocalUniqueId, not to the
                // source penetration. Only name and quantity are carried over.
                var newPenetrationProduct = new PenetrationProductEntity
                {
                    Name = penetrationProductEntity.Name,
                    Quantity = penetrationProductEntity.Quantity,
                    SyncStatus = SyncStatus.Updated,
                    ApplyOrder = this.idProvider.GetApplyOrder(),
                    Id = this.idProvider.GetId(),
                    PenetrationId = copyPenetration.Id,
                    PenetrationLocalUniqueId = copyPenetration.LocalUniqueId,
                    CreatedDate = System.DateTime.UtcNow,
                };
                penetrationProducts.Add(newPenetrationProduct);
            }

            return penetrationProducts;
        }
    }
}
