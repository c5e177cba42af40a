/*
 * Declares product access for a project and category: approvals for one product id, product
 * entities, custom and additional product names, and batch add, update and remove of penetration
 * product lists. CopyPenetrationAdditionalProducts is synchronous and returns the list copied onto
 * the copy penetration.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Models;

namespace BusinessLogic.Interfaces
{
	public interface IProductsService
	{
		Task<List<ProductApprovalEntity>> GetApprovals(long projectId, long categoryId, long productId);

		Task<List<ProductsEntity>> GetProducts(long projectId, long categoryId);

		Task<List<string>> GetCustomProductsName(long projectId, long categoryId);

		Task<List<string>> GetAdditionalProductsName(long projectId, long categoryId);

		Task RemoveRangeAsync(List<PenetrationProductEntity> products);

		Task UpdateRangeAsync(List<PenetrationProductEntity> products);

		Task AddRangeAsync(List<PenetrationProductEntity> products);

		List<PenetrationProductEntity> CopyPenetrationAdditionalProducts(PenetrationEntity copyPenetration, List<PenetrationProductEntity> penetrationProductEntities);
	}
}
