/*
 * Adds to the generic sub-project repository one query that loads matching sub-projects with their
 * related entities through SQLiteNetExtensions. It calls the connection directly rather than
 * through RetryService.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using DataAccess.Interfaces;
using Models;
using SQLiteNetExtensionsAsync.Extensions;

namespace DataAccess.Database.Repositories
{
    public class SubProjectRepository : Repository<SubProjectEntity>, ISubProjectRepository
    {
        public SubProjectRepository(IContextProvider contextProvider) : base(contextProvider)
        {
        }

        public Task<List<SubProjectEntity>> GetSubProjectsWithProjectsAsync(Expression<Func<SubProjectEntity, bool>> match)
        {
            return contextProvider.AsyncContext.GetAllWithChildrenAsync(match);
        }
    }
}
