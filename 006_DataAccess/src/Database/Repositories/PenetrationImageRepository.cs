/*
 * Reads penetration image rows from the local store by project (optionally narrowed to a
 * category), by penetration, or as those without a Path value. Filtering by category goes through
 * a join to the penetration table, because images carry a ProjectId but no category.
 */
using DataAccess.Interfaces;
using Models;
using SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DataAccess.Database.Repositories
{
    /// <summary>
    /// Repository [PenetrationImages].
    /// </summary>
    public class PenetrationImageRepository :
        Repository<PenetrationImageEntity>,
        IPenetrationImageRepository
    {
        /// <summary>
        /// Gets all by project query
        /// </summary>
        public const string GetByProjectQuery = "SELECT * " +
                                           "FROM PenetrationImageEntity AS pImage " +
                                           "WHERE pImage.ProjectId == ?";

        /// <summary>
        /// Gets all by project and category query
        /// </summary>
        public const string GetByProjectAndCategoryQuery = "SELECT " +
                                                "pImage.Id, pImage.UserId, pImage.UserName, pImage.PenetrationId, pImage.PenetrationLocalUniqueId, pImage.ImageCategory, pImage.LocalUniqueId, pImage.Location, pImage.Path, pImage.ProjectId, pImage.ApplyOrder, pImage.IsDeleted, pImage.SyncStatus, pImage.UpdatedDate, pImage.CreatedDate, pImage.Version " +
                                          "FROM PenetrationImageEntity AS pImage " +
                                           "INNER JOIN PenetrationEntity AS Penetration ON pImage.PenetrationId == Penetration.Id " +
                                           "WHERE pImage.ProjectId == ? AND Penetration.CategoryId == ?";

        /// <summary>
        /// Public Constructor.
        /// </summary>
        /// <param name="contextProvider">See <see cref="IContextProvider"/> interface implementation.</param>
        public PenetrationImageRepository(IContextProvider contextProvider)
            : base(contextProvider)
        {
        }

        /// <summary>
        /// The category query lists its columns explicitly so that only image columns come back
        /// from the join. The project-only query can use SELECT * because it reads a single table.
        /// </summary>
        public Task<List<PenetrationImageEntity>> GetAllAsync(long projectId, long? categoryId = default)
        {
            // A null categoryId widens the result to every image in the project.
            if (categoryId != null)
            {
                return contextProvider.AsyncContext.QueryAsync<PenetrationImageEntity>(GetByProjectAndCategoryQuery, projectId.ToString(), categoryId.ToString());
            }

            return contextProvider.AsyncContext.QueryAsync<PenetrationImageEntity>(GetByProjectQuery, projectId.ToString());
        }

        public Task<List<PenetrationImageEntity>> GetAllByPenetrationIdAsync(long penetrationId)
        {
            // Uses the library's table query, which turns the Where lambda into SQL so the
            // filtering runs in the database.
            return contextProvider.AsyncContext.Table<PenetrationImageEntity>()
                .Where(x => x.PenetrationId == penetrationId).ToListAsync();
        }

        /// <summary>
        /// Treats both an empty string and null as a missing Path, because either can be stored.
        /// The result is every image row in the project that has no path recorded yet.
        /// </summary>
        public Task<List<PenetrationImageEntity>> GetImagesForDownloadByProjectId(long projectId)
        {
            return contextProvider.AsyncContext.Table<PenetrationImageEntity>()
                .Where(x => x.ProjectId == projectId && (x.Path == string.Empty || x.Path == null)).ToListAsync();
        }
    }
}
