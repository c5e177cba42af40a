/*
 * Runs free-text and QR-code searches over the local SQLite database through the shared
 * asynchronous connection and returns flat result rows for projects, hierarchy values and items.
 * Each query is raw SQL, and GetDataFromDatabase fills its '?' placeholders by position. Every
 * query drops projects that have a SyncCommandEntity row with Type 0 or 2. Text searches wrap the
 * escaped input in '%' so it matches anywhere in the name, using SQLite's LIKE, which ignores
 * ASCII case.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CrossCutting.Extensions;
using DataAccess.Interfaces;
using Models.SearchResults;

namespace DataAccess.Database
{
    public class DatabaseSearchProvider : IDatabaseSearchProvider
    {
        /// <summary>
        /// The LIKE clause names '!' as its escape character. The pattern passed in must therefore
        /// mark a literal '%' or '_' with '!', or those characters act as wildcards.
        /// </summary>
        private const string searchProjectsSQLRequestText =
            "SELECT ProjectId AS Id,ProjectName AS Name FROM ProjectDetailsEntity " +
            "WHERE ProjectId NOT IN (SELECT ProjectId FROM SyncCommandEntity WHERE Type==0 OR Type==2) " +
            "AND ProjectName LIKE ? escape '!';";

        private const string searchHierarchiesSQLRequestText =
            "SELECT hier.Id, hier.HierarchyId, hier.LocalUniqueId, hier.Level, hier.Name, proj.ProjectId, proj.ProjectName, hier2.Name AS ParentName " +
            "FROM HierarchyValueEntity hier " +
            "LEFT JOIN ProjectDetailsEntity proj ON hier.ProjectId==proj.ProjectId " +
            "LEFT JOIN HierarchyValueEntity hier2 ON hier.ParentId==hier2.Id " +
            "WHERE hier.ProjectId NOT IN (SELECT ProjectId FROM SyncCommandEntity WHERE Type==0 OR Type==2) " +
            "AND hier.Name LIKE ? escape '!';";

        /// <summary>
        /// Left joins keep items that lack a category, project details, a hierarchy level or an
        /// Installer attribute, and those columns come back null. An item with more than one
        /// Installer attribute row yields one result row per match.
        /// </summary>
        private const string searchItemsSQLRequestMainPart =
            "SELECT penet.Id, penet.ProjectId, penet.LocalUniqueId, penet.categoryId, category.CategoryName, penet.PenetrationLabel, proj.ProjectName, " +
            "hier1.Name AS Hierarchy1LevelName, hier2.Name AS Hierarchy2LevelName, hier3.Name AS Hierarchy3LevelName, " +
            "attr.SelectedValue AS Installer, category.CategoryColor as Color " +
            "FROM PenetrationEntity penet " +
            "LEFT JOIN SubProjectEntity category ON penet.CategoryId==category.CategoryId AND penet.ProjectId==category.ProjectId " +
            "LEFT JOIN ProjectDetailsEntity proj ON penet.ProjectId == proj.ProjectId " +
            "LEFT JOIN HierarchyValueEntity hier1 ON penet.HierarchyLevelOneId == hier1.Id " +
            "LEFT JOIN HierarchyValueEntity hier2 ON penet.HierarchyLevelTwoId == hier2.Id " +
            "LEFT JOIN HierarchyValueEntity hier3 ON penet.HierarchyLevelThreeId == hier3.Id " +
            "LEFT JOIN PenetrationAttributeEntity attr ON penet.Id==attr.PenetrationId AND attr.Name=='Installer' " +
            "WHERE penet.ProjectId NOT IN (SELECT ProjectId FROM SyncCommandEntity WHERE Type==0 OR Type==2) ";
        
        /// <summary>
        /// Installer here is the result alias for attr.SelectedValue, which SQLite allows in WHERE.
        /// The three placeholders take the pattern in the order label, category name, installer.
        /// </summary>
        private const string itemsWhereStatementText =
            "AND (penet.PenetrationLabel LIKE ? escape '!' OR category.CategoryName LIKE ? escape '!' OR Installer LIKE ? escape '!') ;";

        private const string itemsByQrCodeWhereStatementText = "AND penet.QrCode == ?;";

        private readonly IContextProvider contextProvider;

        public DatabaseSearchProvider(
            IContextProvider contextProvider)
        {
            this.contextProvider = contextProvider;
        }

        public async Task<List<ProjectSearchResult>> GetProjects(string searchSubstring)
        {
            // Example: the input ab becomes the pattern %ab%, which matches both Lab A and ABC.
            return await GetDataFromDatabase<ProjectSearchResult>(searchProjectsSQLRequestText, $"%{searchSubstring.EscapeSpecialCharacters()}%").ConfigureAwait(false);
        }

        public async Task<List<HierarchySearchResult>> GetHierarchies(string searchSubstring)
        {
            return await GetDataFromDatabase<HierarchySearchResult>(searchHierarchiesSQLRequestText, $"%{searchSubstring.EscapeSpecialCharacters()}%").ConfigureAwait(false);
        }

        public async Task<List<ItemSearchResult>> GetItems(string searchSubstring)
        {
            return await GetDataFromDatabase<ItemSearchResult>(
                            searchItemsSQLRequestMainPart + itemsWhereStatementText, $"%{searchSubstring.EscapeSpecialCharacters()}%",
                                        $"%{searchSubstring.EscapeSpecialCharacters()}%", $"%{searchSubstring.EscapeSpecialCharacters()}%").ConfigureAwait(false);
        }

        public async Task<List<ItemSearchResult>> GetItemsByQrCode(string qrCode)
        {
            // Exact equality with no wildcards. A null code binds as NULL, and == NULL never
            // matches, so the list comes back empty.
            return await GetDataFromDatabase<ItemSearchResult>(
                            searchItemsSQLRequestMainPart + itemsByQrCodeWhereStatementText, qrCode).ConfigureAwait(false);
        }

        /// <summary>
        /// QueryAsync maps result columns to TEntity properties by column name, which is why the
        /// SQL aliases columns such as Id, Name and Color.
        /// </summary>
        private Task<List<TEntity>> GetDataFromDatabase<TEntity>(string requestText, params object[] args) where TEntity : new()
        {
            return contextProvider.AsyncContext.QueryAsync<TEntity>(requestText, args);
        }
    }
}
