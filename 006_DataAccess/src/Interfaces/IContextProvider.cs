/*
 * Exposes synchronous and asynchronous SQLite connections, a variables limit, and a way to refresh
 * tables.
 */
using SQLite;

namespace DataAccess.Interfaces
{
    public interface IContextProvider
    {
        SQLiteConnection Context { get; }
        SQLiteAsyncConnection AsyncContext { get; }
        int VariablesLimit { get; }
        void RefreshTables();
    }
}
