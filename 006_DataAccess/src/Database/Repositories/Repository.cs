/*
 * Generic repository that gives each entity type the same async CRUD operations on the shared
 * SQLite connection. Every method reads contextProvider.AsyncContext inside a lambda passed to
 * RetryService.RetrySQLiteException and returns that call's task, so the connection is looked up
 * each time the lambda runs. Derived repositories reuse contextProvider for their own queries.
 */
using CrossCutting.Services;
using DataAccess.Interfaces;
using Models;
using SQLiteNetExtensionsAsync.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace DataAccess.Database.Repositories
{
    /// <summary>
    /// new() is required because sqlite-net's Table&lt;T&gt; and Find calls construct T when
    /// reading rows.
    /// </summary>
    public class Repository<T> : IRepository<T> where T : BaseEntity, new()
    {
        /// <summary>
        /// Protected so that subclasses can issue raw or relationship queries on the same
        /// connection.
        /// </summary>
        protected readonly IContextProvider contextProvider;
        public Repository(IContextProvider contextProvider)
        {
            this.contextProvider = contextProvider;
        }

        public async Task AddAsync(T item)
        {
            await RetryService.RetrySQLiteException(async () =>
            {
                await contextProvider.AsyncContext.InsertAsync(item)
                      .ConfigureAwait(false);
            });
        }

        /// <summary>
        /// Returns the first entity matching the predicate, or null when none match. sqlite-net
        /// translates the expression to SQL, so the predicate may only use members it can map.
        /// </summary>
        public Task<T> GetAsync(Expression<Func<T, bool>> match)
        {
            return RetryService.RetrySQLiteException(() =>
            {
                return contextProvider.AsyncContext.Table<T>().Where(match).FirstOrDefaultAsync();

            });
        }

        public Task<List<T>> GetAllAsync()
        {
            return RetryService.RetrySQLiteException(() =>
            {
                return contextProvider.AsyncContext.Table<T>().ToListAsync();
            });
        }

        public Task<List<T>> GetAllAsync(Expression<Func<T, bool>> match)
        {
            return RetryService.RetrySQLiteException(() =>
            {
                return contextProvider.AsyncContext.Table<T>().Where(match).ToListAsync();
            });
        }

        /// <summary>
        /// Looks up by primary key; FindAsync yields null for a missing id instead of throwing.
        /// </summary>
        public Task<T> GetByIdAsync(long id)
        {
            return RetryService.RetrySQLiteException(() =>
            {
                return contextProvider.AsyncContext.FindAsync<T>(id);
            });
        }

        /// <summary>
        /// Also fills the relationship properties declared through SQLiteNetExtensions attributes.
        /// Recursive is left at its default, so only one level is loaded.
        /// </summary>
        public Task<T> GetFullByIdAsync(long id)
        {
            return RetryService.RetrySQLiteException(() =>
            {
                return contextProvider.AsyncContext.FindWithChildrenAsync<T>(id);
            });
        }

        public Task RemoveAsync(T item)
        {
            return RetryService.RetrySQLiteException(async () =>
            {
                await contextProvider.AsyncContext.DeleteAsync(item)
                      .ConfigureAwait(false);
            });
        }

        public Task UpdateAsync(T item)
        {
            return RetryService.RetrySQLiteException(async () =>
            {
                await contextProvider.AsyncContext.UpdateAsync(item)
                      .ConfigureAwait(false);
            });
        }

        public Task RemoveRangeAsync(Expression<Func<T, bool>> match)
        {
            return RetryService.RetrySQLiteException(async () =>
            {
                await contextProvider.AsyncContext.Table<T>().DeleteAsync(match)
               .ConfigureAwait(false);
            });
        }

        /// <summary>
        /// With recursive false, only the listed rows are deleted and their related children stay
        /// in the database.
        /// </summary>
        public Task RemoveRangeAsync(List<T> entities)
        {
            return RetryService.RetrySQLiteException(async () =>
            {
                await contextProvider.AsyncContext.DeleteAllAsync(entities, false).ConfigureAwait(false);
            });
        }

        /// <summary>
        /// Loads every matching row into a list before testing Any, so the cost grows with the
        /// number of matches. No match gives false.
        /// </summary>
        public Task<bool> AnyAsync(Expression<Func<T, bool>> match)
        {
            return RetryService.RetrySQLiteException(async () =>
            {
                return (await contextProvider.AsyncContext.Table<T>().Where(match).ToListAsync()
                      .ConfigureAwait(false)).Any();
            });
        }

        public Task<bool> AnyAsync()
        {
            return RetryService.RetrySQLiteException(async () =>
            {
                return (await contextProvider.AsyncContext.Table<T>().ToListAsync()
                       .ConfigureAwait(false)).Any();
            });
        }

        /// <summary>
        /// The true argument runs all inserts in one transaction, so a failure partway leaves none
        /// of the items inserted. UpdateRangeAsync uses the same flag for updates.
        /// </summary>
        public Task AddRangeAsync(List<T> items)
        {
            return RetryService.RetrySQLiteException(async () =>
            {
                var context = contextProvider.AsyncContext;
                context.Table<T>();
                await context.InsertAllAsync(items, true)
                       .ConfigureAwait(false);
            });
        }

        public Task UpdateRangeAsync(List<T> items)
        {
            return RetryService.RetrySQLiteException(async () =>
            {
                await contextProvider.AsyncContext.UpdateAllAsync(items, true)
                       .ConfigureAwait(false);
            });
        }

        /// <summary>
        /// Replaces the row that has the same primary key, or inserts the item when no such row
        /// exists.
        /// </summary>
        public Task AddOrUpdateAsync(T item)
        {
            return RetryService.RetrySQLiteException(async () =>
            {
                await contextProvider.AsyncContext.InsertOrReplaceAsync(item)
                       .ConfigureAwait(false);
            });
        }

    }
}
