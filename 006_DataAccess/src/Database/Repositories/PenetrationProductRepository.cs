/*
 * Queries and deletes penetration product rows using raw SQL that joins each product to its
 * penetration, because project and category are stored on the penetration. There are two reads: a
 * category listing that hides deleted products, and a project-wide listing of rows whose
 * SyncStatus is not 0, which AnyUnsynced builds on. Deletes are scoped by project and, optionally,
 * by category.
 */
using DataAccess.Interfaces;
using Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DataAccess.Database.Repositories
{
    /// <summary>
    /// Repository [PenetrationProducts].
    /// </summary>
    public class PenetrationProductRepository :
        Repository<PenetrationProductEntity>,
        IPenetrationProductRepository
    {
        /// <summary>
        /// Gets all by project and category query
        /// </summary>
        public const string GetByProjectAndCategoryQuery = "SELECT \"Product\".\"Name\", \"Product\".\"Id\", \"Product\".\"PenetrationId\", \"Product\".\"PenetrationLocalUniqueId\", \"Product\".\"ApplyOrder\", \"Product\".\"IsDeleted\", \"Product\".\"SyncStatus\", \"Product\".\"UpdatedDate\", \"Product\".\"CreatedDate\", \"Product\".\"Version\", \"Product\".\"Quantity\" FROM PenetrationProductEntity AS \"Product\" INNER JOIN \"PenetrationEntity\" AS \"Penetration\" ON \"Product\".\"PenetrationId\" = \"Penetration\".\"Id\" WHERE (\"Penetration\".\"ProjectId\" = ?) AND (\"Penetration\".\"CategoryId\" = ?) AND (\"Product\".\"IsDeleted\" = 0)";

        /// <summary>
        /// Selects rows whose SyncStatus is anything other than 0. Deleted products are included,
        /// since IsDeleted is not filtered here.
        /// </summary>
        public const string UnsyncDataQuery = "SELECT \"Product\".\"Name\", \"Product\".\"Id\", \"Product\".\"PenetrationId\", \"Product\".\"PenetrationLocalUniqueId\", \"Product\".\"ApplyOrder\", \"Product\".\"IsDeleted\", \"Product\".\"SyncStatus\", \"Product\".\"UpdatedDate\", \"Product\".\"CreatedDate\", \"Product\".\"Version\", \"Product\".\"Quantity\" FROM PenetrationProductEntity AS \"Product\" INNER JOIN \"PenetrationEntity\" AS \"Penetration\" ON \"Product\".\"PenetrationId\" = \"Penetration\".\"Id\" WHERE (\"Penetration\".\"ProjectId\" = ?) AND (\"Product\".\"SyncStatus\" != 0)";

        /// <summary>
        /// Uses the same projection and join, limited to rows whose SyncStatus is 2.
        /// </summary>
        public const string SentDataQuery = "SELECT \"Product\".\"Name\", \"Product\".\"Id\", \"Product\".\"PenetrationId\", \"Product\".\"PenetrationLocalUniqueId\", \"Product\".\"ApplyOrder\", \"Product\".\"IsDeleted\", \"Product\".\"SyncStatus\", \"Product\".\"UpdatedDate\", \"Product\".\"CreatedDate\", \"Product\".\"Version\", \"Product\".\"Quantity\" FROM PenetrationProductEntity AS \"Product\" INNER JOIN \"PenetrationEntity\" AS \"Penetration\" ON \"Product\".\"PenetrationId\" = \"Penetration\".\"Id\" WHERE (\"Penetration\".\"ProjectId\" = ?) AND (\"Product\".\"SyncStatus\" = 2)";

        /// <summary>
        /// Same as the query above, further limited to rows with a negative Id.
        /// </summary>
        public const string CreatedSentDataQuery = "SELECT \"Product\".\"Name\", \"Product\".\"Id\", \"Product\".\"PenetrationId\", \"Product\".\"PenetrationLocalUniqueId\", \"Product\".\"ApplyOrder\", \"Product\".\"IsDeleted\", \"Product\".\"SyncStatus\", \"Product\".\"UpdatedDate\", \"Product\".\"CreatedDate\", \"Product\".\"Version\", \"Product\".\"Quantity\" FROM PenetrationProductEntity AS \"Product\" INNER JOIN \"PenetrationEntity\" AS \"Penetration\" ON \"Product\".\"PenetrationId\" = \"Penetration\".\"Id\" WHERE (\"Penetration\".\"ProjectId\" = ?) AND (\"Product\".\"SyncStatus\" = 2) AND (\"Product\".\"Id\" < 0)";

        /// <summary>
        /// Query which deletes product for penetration for exact project and category
        /// </summary>
        public const string DeleteByProjectAndCategoryQuery = "DELETE FROM PenetrationProductEntity WHERE \"PenetrationProductEntity\".\"Id\" " +
"IN (SELECT \"Product\".\"Id\"  " +
"FROM PenetrationProductEntity AS \"Product\" " +
"INNER JOIN \"PenetrationEntity\" AS \"Penetration\" ON \"Product\".\"PenetrationId\" = \"Penetration\".\"Id\" " +
"WHERE (\"Penetration\".\"ProjectId\" = ?) AND (\"Penetration\".\"CategoryId\" = ?))";

        /// <summary>
        /// Query which deletes product for penetration for exact project
        /// </summary>
        public const string DeleteByProjectQuery = "DELETE FROM PenetrationProductEntity WHERE \"PenetrationProductEntity\".\"Id\" " +
"IN (SELECT \"Product\".\"Id\"  " +
"FROM PenetrationProductEntity AS \"Product\" " +
"INNER JOIN \"PenetrationEntity\" AS \"Penetration\" ON \"Product\".\"PenetrationId\" = \"Penetration\".\"Id\" " +
"WHERE (\"Penetration\".\"ProjectId\" = ?))";

        /// <summary>
        /// Public Constructor.
        /// </summary>
        /// <param name="contextProvider">See <see cref="IContextProvider"/> interface implementation.</param>
        public PenetrationProductRepository(IContextProvider contextProvider)
            : base(contextProvider)
        {
        }

        /// <summary>
        /// Loads the full unsynced list and checks whether it has any element. The result is true
        /// when at least one product in the project has a non-zero SyncStatus.
        /// </summary>
        public async Task<bool> AnyUnsynced(long projectId)
        {
            // ConfigureAwait(false) lets the continuation run without returning to the caller's
            // context.
            var data = await GetUnsynced(projectId).ConfigureAwait(false);

            return data.Any();
        }

        /// <summary>
        /// Deletes products regardless of their IsDeleted or SyncStatus values. With a categoryId,
        /// only products whose penetration is in that category are deleted; otherwise every product
        /// of the project's penetrations is deleted.
        /// </summary>
        public Task Remove(long projectId, long? categoryId = default)
        {
            if (categoryId != null)
            {
                return contextProvider.AsyncContext.ExecuteAsync(DeleteByProjectAndCategoryQuery, projectId.ToString(), categoryId.ToString());
            }

            return contextProvider.AsyncContext.ExecuteAsync(DeleteByProjectQuery, projectId.ToString());
        }

        /// <summary>
        /// Unlike GetUnsynced, this query leaves out products flagged IsDeleted.
        /// </summary>
        public Task<List<PenetrationProductEntity>> GetAll(long projectId, long categoryId)
        {
            // Placeholders bind in order, project first and then category; both values are sent as
            // text.
            return contextProvider.AsyncContext.QueryAsync<PenetrationProductEntity>(GetByProjectAndCategoryQuery, projectId.ToString(), categoryId.ToString());
        }

        public Task<List<PenetrationProductEntity>> GetUnsynced(long projectId)
        {
            // Loads every matching row into memory; callers that only need a yes or no answer get
            // it through AnyUnsynced.
            return contextProvider.AsyncContext.QueryAsync<PenetrationProductEntity>(UnsyncDataQuery, projectId.ToString());
        }
    }
}
