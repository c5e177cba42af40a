using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Models;
using Models.Audit;
using Models.Login;
using Models.Service;
using Models.Survey;
using Models.Synchronization;
using Models.Transactions;
using Models.UserData;
using Refit;

namespace Networking.Interfaces
{
    /// <summary>
    /// Represents methods to access data through QUASADEX DM API REST
    /// </summary>
    public interface IQuasadexDmHttpProvider
    {
        /// <summary>
        /// Login with the QuasadexDm Sync Machine
        /// </summary>
        /// <param name="loginModel">The LoginRequestModel</param>
        /// <param name="token">The cancellatio token</param>
        /// <returns>The LoginResponseModel</returns>
        [Headers("Content-Type: application/json")]
        [Post("/hiltifdm/api/rest/v1/user/authenticate")]
        Task<LoginResponseModel> Login([Body] LoginRequestModel loginModel, CancellationToken token);

        /// <summary>
        /// Get the CSRF when login succesful
        /// </summary>
        /// <param name="token">The cancellation token</param>
        /// <returns>The csrf token if succesfull</returns>
        [Headers("Content-Type: application/json")]
        [Get("/hiltifdm/api/rest/v1/user/getMobileToken")]
        Task<Dictionary<string, string>> GetCsrfToken(CancellationToken token);

        /// <summary>
        /// Gets the projects from the DM system
        /// </summary>
        /// <param name="token">The cancellation token</param>
        /// <returns>List of projects</returns>
        [Get("/rest/v2/synchronization/project")]
        Task<IEnumerable<ProjectDetailsEntity>> GetProjects(CancellationToken token);

        /// <summary>
        /// Get the user data
        /// </summary>
        /// <returns>User data</returns>
        [Get("/rest/v2/user")]
        Task<UserData> GetUserData(CancellationToken token);

        /// <summary>
        /// Get the user icon
        /// </summary>
        /// <returns>An HttpContent containg the image</returns>
        [Headers("Accept: image/png")]
        [Get("/rest/v2/user/icon")]
        Task<HttpContent> GetUserIcon(CancellationToken token);

        /// <summary>
        /// Get the delta changes
        /// </summary>
        /// <param name="projectId">The projectId</param>
        /// <param name="version">The from version</param>
        /// <param name="token">The cancellation token</param>
        /// <returns>A beancontainer</returns>
        [Get("/rest/v2/synchronization/project/{projectId}/{version}/delta")]
        Task<BeansContainer> GetProjectDelta(long projectId, long version, CancellationToken token);

        /// <summary>
        /// Get the png image as http content.
        /// </summary>
        /// <param name="imageId">The id of the image to download</param>
        /// <param name="token">The cancellation token</param>
        /// <returns>A http content</returns>
        [Get("/rest/v2/download/penetration/image/{imageId}")]
        Task<HttpContent> GetImage(long imageId, CancellationToken token);

        /// <summary>
        /// Gets the floor plan tiles
        /// </summary>
        /// <param name="floorPlanId">The id of the tiles</param>
        /// <param name="token">The cancellation token</param>
        /// <returns>Http content with a zip file</returns>
        [Get("/rest/v2/download/project/attachment/2d/{floorPlanId}/tiles")]
        Task<HttpContent> GetTilesFloorPlan(long floorPlanId, CancellationToken token);

        /// <summary>
        /// Gets the floor plan image
        /// </summary>
        /// <param name="floorPlanId">The id of the image to get</param>
        /// <param name="token">The cancellation token</param>
        /// <returns>Http content with the image</returns>
        [Get("/rest/v2/download/project/attachment/2d/{floorPlanId}")]
        Task<HttpContent> GetFloorPlan(long floorPlanId, CancellationToken token);

        /// <summary>
        /// Gets the dimension of the floor plan
        /// </summary>
        /// <param name="floorPlanId">Id of the floor plan</param>
        /// <returns>Dimension</returns>
        [Get("/rest/v2/download/project/attachment/2d/{floorPlanId}/dimension")]
        Task<Dimension> GetFloorPlanDimension(long floorPlanId);

        /// <summary>
        /// Init a new transaction
        /// </summary>
        /// <param name="token">Cancellation token</param>
        /// <returns>The transaction response</returns>
        [Headers("Content-Type: application/json")]
        [Post("/rest/v2/synchronization/transaction")]
        Task<TransactionResponseModel> InitTransaction(CancellationToken token);

        /// <summary>
        /// Commit transaction
        /// </summary>
        /// <param name="transactionId">Transaction Id</param>
        /// <param name="token">Cancellation token</param>
        /// <returns>The state of the commit</returns>
        [Headers("Content-Type: application/json")]
        [Put("/rest/v2/synchronization/transaction/{transactionId}/commitAsync")]
        Task<string> CommitAsyncTransaction(long transactionId, CancellationToken token);

        /// <summary>
        /// Rollback transaction
        /// </summary>
        /// <param name="transactionId">Transaction Id</param>
        /// <param name="token">Cancellation token</param>
        /// <returns>The state of the rollback</returns>
        [Headers("Content-Type: application/json")]
        [Put("/rest/v2/synchronization/transaction/{transactionId}/rollbackAsync")]
        Task<string> RollbackAsyncTransaction(long transactionId, CancellationToken token);

        /// <summary>
        /// Creates hierarchy values in DM within a transaction
        /// </summary>
        /// <param name="transactionId">Id of the transaction.</param>
        /// <param name="hierarchyValueList">A list of objects to create in DM.</param>
        /// <param name="token">Cancellation token.</param>
        /// <returns>The http response after create the hierarchy values.</returns>
        [Headers("Content-Type: application/json")]
        [Post("/rest/v2/synchronization/hierarchy/value/{transactionId}")]
        Task<string> CreateHierarchyValues(long transactionId, [Body]IEnumerable<HierarchyValueEntity> hierarchyValueList, CancellationToken token);

        /// <summary>
        /// Creates penetrations in DM within a transaction by a given array of penetrations
        /// </summary>
        /// <param name="transactionId">Id of the transaction.</param>
        /// <param name="penetrationList">A list of objects to create in DM.</param>
        /// <param name="token">Cancellation token.</param>
        /// <returns>The http response after create the penetrations.</returns>
        [Headers("Content-Type: application/json")]
        [Post("/rest/v2/synchronization/penetration/{transactionId}")]
        Task<string> CreatePenetrations(long transactionId, [Body]IEnumerable<PenetrationEntity> penetrationList, CancellationToken token);

        /// <summary>
        /// Updates penetrations in DM within a transaction by a given array of penetrations
        /// </summary>
        /// <param name="transactionId">Id of the transaction.</param>
        /// <param name="penetrationList">A list of objects to create in DM.</param>
        /// <param name="token">Cancellation token.</param>
        /// <returns>The http response after update the penetrations.</returns>
        [Headers("Content-Type: application/json")]
        [Put("/rest/v2/synchronization/penetration/{transactionId}")]
        Task<string> UpdatePenetrations(long transactionId, [Body]IEnumerable<PenetrationEntity> penetrationList, CancellationToken token);

        /// <summary>
        /// Creates penetration attributes in DM within a transaction by a given array of penetration attributes
        /// </summary>
        /// <param name="transactionId">Id of the transaction.</param>
        /// <param name="penetrationAttributeList">A list of objects to create in DM.</param>
        /// <param name="token">Cancellation token.</param>
        /// <returns>The http response after create the penetration attributes.</returns>
        [Headers("Content-Type: application/json")]
        [Post("/rest/v2/synchronization/attribute/{transactionId}")]
        Task<string> CreatePenetrationAttributes(long transactionId, [Body]IEnumerable<PenetrationAttributeEntity> penetrationAttributeList, CancellationToken token);

        /// <summary>
        /// Updates penetration attributes in DM within a transaction by a given array of penetration attributes
        /// </summary>
        /// <param name="transactionId">Id of the transaction.</param>
        /// <param name="penetrationAttributeList">A list of objects to create in DM.</param>
        /// <param name="token">Cancellation token.</param>
        /// <returns>The http response after create the penetration attributes.</returns>
        [Headers("Content-Type: application/json")]
        [Put("/rest/v2/synchronization/attribute/{transactionId}")]
        Task<string> UpdatePenetrationAttributes(long transactionId, [Body]IEnumerable<PenetrationAttributeEntity> penetrationAttributeList, CancellationToken token);

        /// <summary>
        /// Creates additional penetration products in DM within a transaction by a given array of penetration attributes
        /// </summary>
        /// <param name="transactionId">Id of the transaction.</param>
        /// <param name="penetrationAttributeList">A list of objects to create in DM.</param>
        /// <param name="token">Cancellation token.</param>
        /// <returns>The http response after create the additional penetration products.</returns>
        [Headers("Content-Type: application/json")]
        [Post("/rest/v2/synchronization/additionalproduct/{transactionId}")]
        Task<string> CreatePenetrationProducts(long transactionId, [Body]IEnumerable<PenetrationProductEntity> penetrationAttributeList, CancellationToken token);

        /// <summary>
        /// Deletes additional penetration products in DM within a transaction by a given array of penetration attributes
        /// </summary>
        /// <param name="transactionId">Id of the transaction.</param>
        /// <param name="penetrationAttributeList">A list of objects to create in DM.</param>
        /// <param name="token">Cancellation token.</param>
        /// <returns>The http response after create the additional penetration products.</returns>
        [Headers("Content-Type: application/json")]
        [Delete("/rest/v2/synchronization/additionalproduct/{transactionId}")]
        Task<string> DeletePenetrationProducts(long transactionId, [Body]IEnumerable<PenetrationProductEntity> penetrationAttributeList, CancellationToken token);

        /// <summary>
        /// Gets the projectdetails from the DM system
        /// </summary>
        /// <param name="id">The project id</param>
        /// <param name="token">The cancellation token</param>
        /// <returns>List of projects</returns>
        [Get("/rest/v2/synchronization/project/{id}")]
        Task<ProjectDetailsEntity> GetProjectDetails(long id, CancellationToken token);

        /// <summary>
        /// Creates penetration images
        /// </summary>
        /// <param name="transactionId">Id of the transaction</param>
        /// <param name="penetrationId">The id of the penetratino</param>
        /// <param name="streamPart">The contend stream</param>
        /// <param name="category">The category of the picture</param>
        /// <param name="applyOrder">What is the order of the picture</param>
        /// <param name="token">Cancellation token.</param>
        /// <returns>The http response after upload the image</returns>
        [Multipart("----MyGreatBoundary")]
        [Post("/rest/v2/synchronization/{transactionId}/penetration/{penetrationId}/image")]
        Task<string> CreatePenetrationImage(long transactionId, string penetrationId, [AliasAs("file")]StreamPart streamPart, [AliasAs("category")]string category, [AliasAs("applyOrder")]long applyOrder, CancellationToken token);

        /// <summary>
        /// Get the transaction status and info
        /// </summary>
        /// <param name="transactionId">The transaction ID</param>
        /// <param name="token">The cancellation token</param>
        /// <returns>The transaction response</returns>
        [Headers("Content-Type: application/json")]
        [Get("/rest/v2/synchronization/transaction/{transactionId}/status")]
        Task<TransactionResponseModel> GetTransactionStatus(long transactionId, CancellationToken token);

        /// <summary>
        /// Creates hierarchies audit
        /// </summary>
        /// <param name="transactionId">Id of the transaction.</param>
        /// <param name="auditHierarchiesList">A list of objects to create in DM.</param>
        /// <param name="token">Cancellation token.</param>
        /// <returns>An empty string if is executed as expected.</returns>
        [Headers("Content-Type: application/json")]
        [Post("/rest/v2/synchronization/hierarchy/audit/{transactionId}")]
        Task<string> CreateHierarchiesAudit(long transactionId, [Body]IEnumerable<AuditHierarchyEntity> auditHierarchiesList, CancellationToken token);

        /// <summary>
        /// Creates penetrations audit
        /// </summary>
        /// <param name="transactionId">Id of the transaction.</param>
        /// <param name="auditPenetrationsList">A list of objects to create in DM.</param>
        /// <param name="token">Cancellation token.</param>
        /// <returns>An empty string if is executed as expected.</returns>
        [Headers("Content-Type: application/json")]
        [Post("/rest/v2/synchronization/penetration/audit/{transactionId}")]
        Task<string> CreatePenetrationsAudit(long transactionId, [Body]IEnumerable<AuditPenetrationEntity> auditPenetrationsList, CancellationToken token);

        /// <summary>
        /// Get the app minimal version supported by a Management server
        /// </summary>
        /// <param name="token">Cancellation token.</param>
        /// <returns>An app version object if is executed as expected.</returns>
        [Headers("Content-Type: application/json")]
        [Get("/rest/v2/client/version/minimal")]
        Task<AppVersionInfo> GetAppVersion(CancellationToken token);

        /// <summary>
        /// Gets the token used to call the survey service. The response holds the token and its
        /// creation time, and the caller stores both for the 50-minute reuse check. The token
        /// travels with the application's other requests on this route, so it depends on the same
        /// session as the other calls in this interface.
        /// </summary>
        [Headers("Content-Type: application/json")]
        [Get("/rest/v2/hilticloud/accesstoken")]
        Task<SurveyTokenResponse> GetSurveyAccessToken(CancellationToken token);

        /// <summary>
        /// Gets the floor plan tiles metadata
        /// </summary>
        /// <param name="floorPlanId">The id of the tiles</param>
        /// <returns>FloorPlanMetaDataEntity</returns>
        [Get("/rest/v2/download/project/attachment/2d/{floorPlanId}/tiles/info")]
        Task<FloorPlanMetaDataEntity> GetFloorPlanMetaData(long floorPlanId);

        /// <summary>
        /// Get the subproject colors
        /// </summary>
        /// <param name="projectId">The project/subproject id</param>
        /// <param name="categoryId">The categoryId</param>
        /// <param name="token">Cancellation token.</param>
        /// <returns>The hierarchy object or null if not found.</returns>
        [Headers("Content-Type: application/json")]
        [Get("/rest/v2/getSubProjectColor/{projectId}/{categoryId}")]
        Task<SubProjectCategoryInfo> GetSubProjectColor(long projectId, int categoryId,
            CancellationToken token);

    }
}
