/*
 * Reads per-project summary rows and the list of projects that still have images to fetch, using
 * raw SQL on the shared async SQLite connection instead of the typed table API. GetAll and
 * GetProjectInfo run the same large SELECT, and GetProjectInfo adds a Where clause bound to one
 * project id. The image-download query and the IsImagesDownloading column test the same condition:
 * a named project with an image whose path is NULL or only spaces. So for any project with a
 * details row, appearing in the download list matches IsImagesDownloading = 1. Plain CRUD on
 * ProjectDetailsEntity comes from the inherited Repository members.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CrossCutting.Services;
using DataAccess.Interfaces;
using Models;
using Models.Service;
using SQLiteNetExtensionsAsync.Extensions;

namespace DataAccess.Database.Repositories
{
    /// <summary>
    /// Adds the summary and download queries to the generic base. These queries return ProjectInfo
    /// and ProjectForDownloadImages rows rather than ProjectDetailsEntity, so they bypass the typed
    /// table helpers of Repository&lt;T&gt;.
    /// </summary>
    public class ProjectDetailsRepository : Repository<ProjectDetailsEntity>, IProjectDetailsRepository
    {
        /// <summary>
        /// Hands the provider to the base, which keeps it in contextProvider. Every query here
        /// reads the connection from that field at call time.
        /// </summary>
        public ProjectDetailsRepository(IContextProvider contextProvider) : base(contextProvider)
        {
        }

        /// <summary>
        /// Selects each project with at least one PenetrationImageEntity row whose Path is NULL or
        /// blank, and skips projects whose ProjectName is NULL. LTRIM/RTRIM strip spaces, so a path
        /// of "  " counts as blank. The inner join yields one row per qualifying image, so DISTINCT
        /// collapses them: a project with three such images returns one row. Results come oldest
        /// first by LocalCreatedDate. Only Id and ProjectName are selected, and they are mapped by
        /// column name onto ProjectForDownloadImages.
        /// </summary>
        public static string GetProjectsForDownLoadQuery = "Select DISTINCT project.Id, project.ProjectName From PenetrationImageEntity AS pImage INNER JOIN ProjectEntity AS project ON pImage.ProjectId == project.Id Where (pImage.Path IS NULL OR LTRIM(RTRIM(pImage.Path)) = '') AND project.ProjectName IS NOT NULL ORDER BY project.LocalCreatedDate ASC";

        /// <summary>
        /// Yields one row per pair of ProjectDetailsEntity row and matching SyncCommandEntity row.
        /// The Left Join keeps projects with no command; there Type is NULL, so IsDownloading,
        /// IsSyncing and IsDeleting are all 0. A project with two command rows appears twice. Type
        /// 0, 1 and 2 each set one flag, and any other value sets none. InstancesCount counts
        /// non-deleted penetrations whose category has a sub-project in the same project with
        /// Status 1 and IsUnassigned 0. The Where on subProj columns drops penetrations without
        /// such a sub-project. A penetration matching two such sub-projects is counted twice.
        /// </summary>
        private const string GetProjectsInfoPatten = "Select projectDetails.ProjectId,\n" +
                                                        "                                                        projectDetails.ProjectName,\n" +
                                                        "                                                        projectDetails.Building,\n" +
                                                        "                                                        projectDetails.IsDownloaded,\n" +
                                                        "                                                        case\n" +
                                                        "                                                        when syncCommand.Type=0 then 1\n" +
                                                        "                                                        else 0\n" +
                                                        "                                                        end as 'IsDownloading',\n" +
                                                        "                                                        case\n" +
                                                        "                                                        when syncCommand.Type=1 then 1\n" +
                                                        "                                                        else 0\n" +
                                                        "                                                        end as 'IsSyncing',\n" +
                                                        "                                                        case\n" +
                                                        "                                                        when syncCommand.Type=2 then 1\n" +
                                                        "                                                        else 0\n" +
                                                        "                                                        end as 'IsDeleting',\n" +
                                                        "                                                        (\n" +
                                                        "                                                        select Count(penetration.Id)\n" +
                                                        "                                                        From PenetrationEntity penetration \n" +
                                                        "                                                             Left Join SubProjectEntity subProj On subProj.CategoryId = penetration.CategoryId \n" +
                                                        "                                                             Where penetration.ProjectId = projectDetails.ProjectId And subProj.ProjectId = penetration.ProjectId \n" +
                                                        "                                                             And subProj.Status = 1 And subProj.IsUnassigned = 0 And penetration.IsDeleted = 0 \n" +
                                                        "                                                        )as 'InstancesCount',\n" +
                                                        "                                                        (\n" +
                                                        "                                                        Select \n" +
                                                        "                                                        CASE WHEN COUNT( penetration.Id ) >= 1 THEN \n" +
                                                        "                                                             CAST( 1 as BIT ) \n" +
                                                        "                                                        ELSE \n" +
                                                        "                                                              CAST( 0 as BIT )  \n" +
                                                        "                                                        END\n" +
                                                        "                                                        From PenetrationEntity penetration\n" +
                                                        "                                                        Where penetration.ProjectId=projectDetails.ProjectId And penetration.SyncStatus!=0\n" +
                                                        "                                                        ) as 'IsPenetrationUpdated',\n" +
                                                        "                                                        (\n" +
                                                        "                                                        Select \n" +
                                                        "                                                        CASE WHEN COUNT( hierarhyValue.Id ) >= 1 THEN \n" +
                                                        "                                                             CAST( 1 as BIT ) \n" +
                                                        "                                                        ELSE \n" +
                                                        "                                                              CAST( 0 as BIT )  \n" +
                                                        "                                                        END\n" +
                                                        "                                                        From HierarchyValueEntity hierarhyValue\n" +
                                                        "                                                        Where hierarhyValue.ProjectId=projectDetails.ProjectId And hierarhyValue.SyncStatus!=0\n" +
                                                        "                                                        ) as 'IsHierarchyUpdated',\n" +
                                                        "                                                        (\n" +
                                                        "                                                        Select \n" +
                                                        "                                                        CASE WHEN COUNT( penetrationProduct.Id ) >= 1 THEN \n" +
                                                        "                                                             CAST( 1 as BIT ) \n" +
                                                        "                                                        ELSE \n" +
                                                        "                                                              CAST( 0 as BIT )  \n" +
                                                        "                                                        END\n" +
                                                        "                                                        From PenetrationProductEntity penetrationProduct\n" +
                                                        "                                                        Left Join PenetrationEntity penetration\n" +
                                                        "                                                        Where penetrationProduct.PenetrationId=penetration.Id And penetrationProduct.SyncStatus!=0\n" +
                                                        "                                                        And penetration.ProjectId=projectDetails.ProjectId\n" +
                                                        "                                                        ) as 'IsProductUpdated',\n" +
                                                        "                                                        (\n" +
                                                        "                                                        Select \n" +
                                                        "                                                        CASE WHEN COUNT( penetrationAttribute.Id ) >= 1 THEN \n" +
                                                        "                                                             CAST( 1 as BIT ) \n" +
                                                        "                                                        ELSE \n" +
                                                        "                                                              CAST( 0 as BIT )  \n" +
                                                        "                                                        END\n" +
                                                        "                                                        From PenetrationAttributeEntity penetrationAttribute\n" +
                                                        "                                                        Where penetrationAttribute.ProjectId=projectDetails.ProjectId And penetrationAttribute.SyncStatus!=0\n" +
                                                        "                                                        ) as 'IsAttributeUpdated',\n" +
                                                        "                                                        (\n" +
                                                        "                                                        Select \n" +
                                                        "                                                        CASE WHEN COUNT( penetrationImage.Id ) >= 1 THEN \n" +
                                                        "                                                             CAST( 1 as BIT ) \n" +
                                                        "                                                        ELSE \n" +
                                                        "                                                              CAST( 0 as BIT )  \n" +
                                                        "                                                        END\n" +
                                                        "                                                        From PenetrationImageEntity penetrationImage\n" +
                                                        "                                                        Where penetrationImage.ProjectId=projectDetails.ProjectId And penetrationImage.SyncStatus!=0\n" +
                                                        "                                                        ) as 'IsImageUpdated',\t\t\t\t\t\t\t\t\t\t\t\t\t\t\n" +
                                                        "\t\t\t\t\t\t\t\t\t\t\t\t\t\t(\n" +
                                                        "\t\t\t\t\t\t\t\t\t\t\t\t\t\tSelect \n" +
                                                        "                                                        CASE WHEN COUNT( penetrationImage.Id ) >= 1 THEN \n" +
                                                        "                                                             CAST( 1 as BIT ) \n" +
                                                        "                                                        ELSE \n" +
                                                        "                                                              CAST( 0 as BIT )  \n" +
                                                        "                                                        END\n" +
                                                        "                                                        From PenetrationImageEntity penetrationImage\n" +
                                                        "\t\t\t\t\t\t\t\t\t\t\t\t\t\tINNER JOIN ProjectEntity AS project ON penetrationImage.ProjectId == project.Id\n" +
                                                        "                                                        Where penetrationImage.ProjectId=projectDetails.ProjectId And (penetrationImage.Path IS NULL OR LTRIM(RTRIM(penetrationImage.Path)) = '')\n" +
                                                        "\t\t\t\t\t\t\t\t\t\t\t\t\t\tAnd project.ProjectName IS NOT NULL\n" +
                                                        "\t\t\t\t\t\t\t\t\t\t\t\t\t\t) as 'IsImagesDownloading'\n\n" +
                                                        "                                                        From ProjectDetailsEntity projectDetails\n" +
                                                        "                                                        Left Join SyncCommandEntity syncCommand on syncCommand.ProjectId=projectDetails.ProjectId";

        /// <summary>
        /// Appended after the last Left Join of the summary query, so this Where filters the outer
        /// rows and not a subquery. The leading space keeps it from running into the preceding
        /// "ProjectId". The ? placeholder is bound by position to the argument passed after the
        /// SQL.
        /// </summary>
        private const string GetProjectInfoByIdPattern = " Where projectDetails.ProjectId = ?";

        /// <summary>
        /// Runs the summary query with no filter. The list holds one row per details-and-command
        /// pair and is empty when ProjectDetailsEntity has no rows. The query has no ORDER BY, so
        /// row order is whatever SQLite produces.
        /// </summary>
        public Task<List<ProjectInfo>> GetAll()
        {
            // The task is returned as is, without the RetryService wrapper that the base methods
            // use. Result columns are matched by name to ProjectInfo properties.
            var projectsInfo = contextProvider.AsyncContext.QueryAsync<ProjectInfo>(GetProjectsInfoPatten);
            return projectsInfo;
        }

        /// <summary>
        /// Runs the same summary query restricted to projectId. FindWithQueryAsync gives the first
        /// row, or null when the project has no details row. If the project has several sync
        /// command rows, only one comes back, and without an ORDER BY which one is not fixed.
        /// </summary>
        public Task<ProjectInfo> GetProjectInfo(long projectId)
        {
            // Each subquery column is 1 when at least one related row has a nonzero SyncStatus,
            // else 0. IsProductUpdated reaches the project through each product's PenetrationId,
            // matching penetrations whose ProjectId equals this project. The other subqueries
            // filter on their own ProjectId. For example, one changed PenetrationAttributeEntity
            // row sets IsAttributeUpdated to 1 while the other flags can stay 0.
            var projectsInfo = contextProvider.AsyncContext.FindWithQueryAsync<ProjectInfo>($"{GetProjectsInfoPatten}" + GetProjectInfoByIdPattern, projectId);
            return projectsInfo;
        }

        /// <summary>
        /// Returns the projects selected by GetProjectsForDownLoadQuery, oldest first. The list is
        /// empty when no named project has an image with a blank path.
        /// </summary>
        public Task<List<ProjectForDownloadImages>> GetProjectsForImagesForDownload()
        {
            // Also runs outside RetryService. The public static query string is read at call time,
            // so whatever value the field holds then is what runs.
            var projectsForDwnlImage = contextProvider.AsyncContext.QueryAsync<ProjectForDownloadImages>(GetProjectsForDownLoadQuery);
            return projectsForDwnlImage;
        }
    }
}
