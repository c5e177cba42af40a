/*
 * Extends the generic repository for penetration standard attributes with a listing that also
 * loads attribute values, filtered by an optional predicate that defaults to null.
 */
using Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace DataAccess.Database.Repositories
{
    public interface IPenetrationStandartAttributeRepository : IRepository<PenetrationStandardAttributesEntity>
    {
        Task<List<PenetrationStandardAttributesEntity>> GetAllWithAttributeValuesAsync(Expression<Func<PenetrationStandardAttributesEntity, bool>> match = null);
    }
}
