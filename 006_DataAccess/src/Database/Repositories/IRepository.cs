/*
 * Defines the generic asynchronous contract the entity repositories here extend, limited to
 * BaseEntity types that have a public parameterless constructor.
 */
using Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace DataAccess.Database.Repositories
{
    public interface IRepository<T> where T : BaseEntity, new()
    {
        Task AddAsync(T item);

        Task<T> GetFullByIdAsync(long id);

        Task<T> GetByIdAsync(long id);

        /// <summary>
        /// Filters take an expression tree rather than a compiled delegate, so an implementation
        /// can translate the predicate into a database query.
        /// </summary>
        Task<T> GetAsync(Expression<Func<T, bool>> match);

        Task<List<T>> GetAllAsync();

        Task<List<T>> GetAllAsync(Expression<Func<T, bool>> match);

        Task RemoveAsync(T item);

        Task UpdateAsync(T item);

        Task RemoveRangeAsync(Expression<Func<T, bool>> match);

        Task RemoveRangeAsync(List<T> entities);

        Task<bool> AnyAsync(Expression<Func<T, bool>> match);

        Task<bool> AnyAsync();

        Task AddRangeAsync(List<T> items);

        Task UpdateRangeAsync(List<T> items);

        Task AddOrUpdateAsync(T item);
    }
}
