/*
 * Extends the generic repository for penetration attributes with removal by project and optional
 * category, and a uniqueness check on a batch, article and serial triple.
 */
using System.Threading.Tasks;
using Models;

namespace DataAccess.Database.Repositories
{
    public interface IPenetrationAttributeRepository : IRepository<PenetrationAttributeEntity>
    {
        Task Remove(long projectId, long? categoryId = null);
        Task<bool> IsUniqueDmc(long projectId, long categoryId, long? penetrationId, string batch, string article, string serial);
    }
}
