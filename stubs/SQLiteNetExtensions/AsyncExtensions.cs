// Stands in for SQLiteNetExtensions: (the .Async package) the *WithChildren calls on SQLiteAsyncConnection, run on its locked connection off the caller's thread.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using SQLite;
using SQLiteNetExtensions.Extensions;

namespace SQLiteNetExtensionsAsync.Extensions
{
    public static class ReadOperations
    {
        /// <summary>The row with this primary key (default when none) with its relationships filled.</summary>
        public static Task<T> FindWithChildrenAsync<T>(this SQLiteAsyncConnection conn, object pk, bool recursive = false) where T : new()
            => Run(conn, c => Relations.FindWithChildren<T>(c, pk, recursive));

        /// <summary>Every row matching filter (all when null), each with its relationships filled.</summary>
        public static Task<List<T>> GetAllWithChildrenAsync<T>(this SQLiteAsyncConnection conn, Expression<Func<T, bool>> filter = null, bool recursive = false) where T : new()
            => Run(conn, c => Relations.GetAllWithChildren(c, filter, recursive));

        /// <summary>Fills the relationship properties of an element already read.</summary>
        public static Task GetChildrenAsync<T>(this SQLiteAsyncConnection conn, T element, bool recursive = false)
            => Run(conn, c => { Relations.GetChildren(c, element, recursive); return true; });

        internal static Task<TResult> Run<TResult>(SQLiteAsyncConnection conn, Func<SQLiteConnection, TResult> work)
            => Task.Run(() =>
            {
                var c = conn.GetConnection();
                using (c.Lock()) return work(c);
            });
    }

    public static class WriteOperations
    {
        /// <summary>Deletes the objects by primary key in one transaction, cascading as Relations.DeleteAll describes.</summary>
        public static Task DeleteAllAsync(this SQLiteAsyncConnection conn, IEnumerable objects, bool recursive = false)
            => ReadOperations.Run(conn, c => { Relations.DeleteAll(c, objects, recursive); return true; });
    }
}
