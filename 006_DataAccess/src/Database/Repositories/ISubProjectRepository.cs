/*
 * Extends the generic repository for sub-projects with a predicate-filtered listing that also
 * brings along their related projects.
 */
using Models;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace DataAccess.Database.Repositories
{
    public interface ISubProjectRepository : IRepository<SubProjectEntity>
    {
        Task<List<SubProjectEntity>> GetSubProjectsWithProjectsAsync(Expression<System.Func<SubProjectEntity, bool>> match);
    }
}
