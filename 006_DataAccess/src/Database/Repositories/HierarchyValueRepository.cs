/*
 * Lists the hierarchy values under one parent in a project, each with a count of penetrations that
 * reference it. It does this by completing a shared SQL prefix with either a parameterised test or
 * a null test on ParentId.
 */
using DataAccess.Interfaces;
using Models;
using SQLite;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DataAccess.Database.Repositories
{
    /// <summary>
    /// Repository [HierarchyValues].
    /// </summary>
    public class HierarchyValueRepository : Repository<HierarchyValueEntity>, IHierarchyValueRepository
    {
        #region PRIVATE CONSTANTS

        /// <summary>
        /// The text ends in the middle of a clause at ents.ParentId, so a suffix must always be
        /// appended. ItemsCount counts non-deleted penetrations that point at the value through any
        /// of the three level columns. A penetration only counts if a sub-project with the same
        /// project and category exists with Status 1 and IsUnassigned 0. Inside the EXISTS, ents
        /// refers to SubProjectEntity, not to the outer row.
        /// </summary>
        private const string GetProjectsInfoPatten =
         @"SELECT Id, ProjectId, LocalUniqueId, Name, HierarchyId,  (SELECT COUNT(penetrations.Id)
From PenetrationEntity penetrations 
WHERE (HierarchyLevelOneId = ents.Id OR HierarchyLevelTwoId = ents.Id OR HierarchyLevelThreeId = ents.Id)
	AND EXISTS (
		SELECT * FROM SubProjectEntity ents WHERE penetrations.ProjectId = ents.ProjectId
				AND penetrations.CategoryId = ents.CategoryId
				AND ents.Status = 1
				AND penetrations.IsDeleted = 0
				AND ents.IsUnassigned = 0
	)) as 'ItemsCount'
        FROM HierarchyValueEntity ents
	        WHERE ents.ProjectId = ? AND ents.ParentId";

        public const string NotNull = "= ?";
        public const string NullState = " is NULL";

        #endregion

        public HierarchyValueRepository(IContextProvider contextProvider)
            : base(contextProvider)
        {
        }


        public Task<List<HierarchyValueInfo>> GetHierarchiesWithItemsCount(long projectId, long? parentId)
        {
            // Two branches are needed because ParentId = NULL is never true in SQL; values with no
            // parent need IS NULL, which also takes one parameter fewer.
            if (parentId != null)
            {
                return contextProvider.AsyncContext.QueryAsync<HierarchyValueInfo>(GetProjectsInfoPatten + NotNull, projectId, parentId);
            }

            return contextProvider.AsyncContext.QueryAsync<HierarchyValueInfo>(GetProjectsInfoPatten + NullState, projectId);
        }
    }
}
