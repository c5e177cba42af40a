/*
 * Turns a server sync-failure response into user notifications. HandleConflictAsync parses the
 * exception's error content as a list of error responses and looks only at the first one. It
 * dispatches on that error's code to a private handler, which reads the offending item from the
 * error body and looks up the local project, sub-project or penetration to name it. That handler
 * then queues an error on the notification queue. The returned flag tells whether the code was
 * recognised, and for QR codes whether the lookup succeeded. Two other public methods remove
 * deleted additional products that have negative ids, and report a plain sync failure for a
 * project.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CrossCutting.Enums;
using CrossCutting.Exceptions;
using CrossCutting.Interfaces;
using DataAccess.Database.Repositories;
using Models;
using Models.Enums;
using Models.Service;
using MvvmCross.Logging;

namespace SyncMachine.Interfaces
{
    public class ConflictHandler : IConflictHandler
    {
        private readonly IMvxLog logger;
        private readonly INotificationQueue notificationQueue;
        private readonly IRepository<SubProjectEntity> subProjectRepository;
        private readonly IRepository<ProjectEntity> projectRepository;
        private readonly IPenetrationRepository penetrationRepository;
        private readonly IPenetrationProductRepository additionaProductRepository;

        public ConflictHandler(
            IMvxLog logger,
            INotificationQueue notificationQueue,
            IRepository<SubProjectEntity> subProjectRepository,
            IRepository<ProjectEntity> projectRepository,
            IPenetrationRepository penetrationRepository,
            IPenetrationProductRepository additionaProductRepository)
        {
            this.logger = logger;
            this.notificationQueue = notificationQueue;
            this.subProjectRepository = subProjectRepository;
            this.projectRepository = projectRepository;
            this.penetrationRepository = penetrationRepository;
            this.additionaProductRepository = additionaProductRepository;
        }

        /// <summary>
        /// projectId is read only by the unassigned, inactive and deleted project codes. Without
        /// it, those codes still return true but queue nothing.
        /// </summary>
        public async Task<bool> HandleConflictAsync(RequestException requestException, long? projectId = null)
        {
            var errorProcessed = false;
            try
            {
                // A malformed body, a null ErrorContent or a JSON null (which makes the Any() call
                // below throw) all end in the catch, and the method returns false.
                var syncErrors = JsonConvert.DeserializeObject<List<SyncFailedErrorResponse>>(requestException.ErrorContent);
                if (syncErrors.Any())
                {
                    // Only the first error is acted on; any further entries in the list are
                    // ignored.
                    var syncError = syncErrors.First();
                    // The numeric code is cast straight to the enum. A number with no matching
                    // case falls through the switch, and the method returns false.
                    var errorType = (SyncFailedErrorState)syncError.ErrorCode;

                    switch (errorType)
                    {
                        case SyncFailedErrorState.QrCodeAlredyExisted:
                            // This is the only case whose result depends on the lookup. A missing
                            // category or sub-project makes the method report the error as
                            // unhandled.
                            errorProcessed = await ProccessQrCodeAlreadyExistedError(syncError, errorType).ConfigureAwait(false);
                            break;
                        case SyncFailedErrorState.AdditionalProductNotFound:
                            this.AddErrorToQueue(errorType);
                            // Queued without any project or item details.
                            errorProcessed = true;
                            break;
                        case SyncFailedErrorState.UnsupportedCustomTypeAdding:
                        case SyncFailedErrorState.UnsupportedCustomTypeUpdating:
                            await this.ProccessUnsupportedCustomCategories(syncError, errorType).ConfigureAwait(false);
                            errorProcessed = true;
                            break;
                        case SyncFailedErrorState.UnsyncedHierarchies:
                            await this.ProccessUnsyncedHierarchiesError(syncError, errorType).ConfigureAwait(false);
                            errorProcessed = true;
                            break;
                        case SyncFailedErrorState.DmcCodeAlredyExist:
                            await this.ProccesDmcAlreadyExisteError(syncError, errorType).ConfigureAwait(false);
                            errorProcessed = true;
                            break;
                        case SyncFailedErrorState.ProjectUnassigned:
                        case SyncFailedErrorState.ProjectInactive:
                        case SyncFailedErrorState.ProjectDeleted:
                            await this.ProcessProjectInactive(errorType, projectId).ConfigureAwait(false);
                            errorProcessed = true;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown by the private handlers land here too. Because errorProcessed
                // is assigned only after each await completes, a failing handler leaves the result
                // false.
                this.logger.ErrorException("ConflictHandler Deserialize sync failed error exception:", ex);
            }

            return errorProcessed;
        }

        /// <summary>
        /// This is a fix for the case when related predefined penetration product does not exit resulting a sync error. 
        /// The only known sceneario on when this can happen is: apply predefined product => add additional product and select the current predefined product => agree to remove => remove all predefined products from penetration => sync => sync error .
        /// The fix is to remove these products. 
        /// </summary>
        public async Task<bool> HandleInvalidAdditionalProductConflict(long projectId)
        {
            // Only unsynced rows that are marked deleted and have a negative Id are picked. The
            // Where is deferred and runs again for Any and for ToList, over the list already
            // fetched.
            var additionalProductsToRemove = (await additionaProductRepository.GetUnsynced(projectId).ConfigureAwait(false))
                .Where(ap => ap.IsDeleted && ap.Id < 0);
            if (!additionalProductsToRemove.Any())
            {
                return false;
            }

            // The return value is true only when at least one row was actually removed.
            await additionaProductRepository.RemoveRangeAsync(additionalProductsToRemove.ToList()).ConfigureAwait(false);
            return true;
        }

        /// <summary>
        /// Tells the user that the project's sync failed on the server; without a local project
        /// nothing is raised.
        /// </summary>
        public async Task HandleProjectSynchronizationExceptionAsync(long projectId)
        {
            // The project name in the error comes from the local project row.
            var project = await this.projectRepository.GetByIdAsync(projectId).ConfigureAwait(false);
            if (project != null)
            {
                this.notificationQueue.SetError(ErrorState.SyncFailed, projectId, project.ProjectName);
            }
        }

        /// <summary>
        /// Stays silent when no projectId was supplied or no local project matches it.
        /// </summary>
        private async Task ProcessProjectInactive(SyncFailedErrorState errorState, long? projectId)
        {
            if (projectId.HasValue)
            {
                var proj = await this.projectRepository.GetByIdAsync(projectId.Value).ConfigureAwait(false);
                if (proj != null)
                {
                    this.notificationQueue.SetError(errorState, projectId.Value, proj.ProjectName);
                }
            }
        }

        private async Task ProccessUnsupportedCustomCategories(SyncFailedErrorResponse syncFailedError, SyncFailedErrorState errorState)
        {
            // The error body is read as a penetration only to learn its ProjectId. The message
            // names the project, not the penetration.
            var penetration = syncFailedError.ErrorItemBody.ToObject<PenetrationEntity>();
            if (penetration != null)
            {
                var project = await this.projectRepository.GetByIdAsync(penetration.ProjectId).ConfigureAwait(false);
                if (project != null)
                {
                    this.notificationQueue.SetError(errorState, project.Id.Value, project.ProjectName);
                }
            }
        }

        private async Task<bool> ProccessQrCodeAlreadyExistedError(SyncFailedErrorResponse syncFailedError, SyncFailedErrorState errorType)
        {
            var result = false;
            var errorPenetration = syncFailedError.ErrorItemBody.ToObject<PenetrationEntity>();
            // A penetration without a positive CategoryId cannot be tied to a sub-project, so the
            // result stays false.
            if (errorPenetration != null && errorPenetration.CategoryId > 0)
            {
                // The sub-project is matched on both the penetration's category and its project.
                var subproject = await this.subProjectRepository.GetAsync(c => c.CategoryId == errorPenetration.CategoryId && c.ProjectId == errorPenetration.ProjectId).ConfigureAwait(false);
                if (subproject != null)
                {
                    // Unlike the other handlers, this message uses the penetration label and the
                    // category name rather than the project name.
                    this.notificationQueue.SetError(errorType, errorPenetration.PenetrationLabel, subproject.CategoryName);
                    result = true;
                }
            }

            return result;
        }

        private async Task ProccessUnsyncedHierarchiesError(SyncFailedErrorResponse syncFailedError, SyncFailedErrorState errorState)
        {
            // The error body is read as a hierarchy value, whose ProjectId selects the project
            // named in the message.
            var hierarchyValue = syncFailedError.ErrorItemBody.ToObject<HierarchyValueEntity>();
            if (hierarchyValue != null)
            {
                var project = await this.projectRepository.GetByIdAsync(hierarchyValue.ProjectId).ConfigureAwait(false);
                if (project != null)
                {
                    this.notificationQueue.SetError(errorState, project.Id.Value, project.ProjectName);
                }
            }
        }

        private async Task ProccesDmcAlreadyExisteError(SyncFailedErrorResponse syncFailedErrorResponse, SyncFailedErrorState errorState)
        {
            // The error body carries the conflicting article, batch and serial numbers plus the
            // project id. If AffectedParams is missing, the access below throws and
            // HandleConflictAsync returns false.
            var syncFailedDmcAlreadyExistErrorResponse = syncFailedErrorResponse.ErrorItemBody.ToObject<AnchorSyncErrorResponse>();
            if (syncFailedDmcAlreadyExistErrorResponse != null)
            {
                // Finds the local penetration holding that code combination within the project.
                // Its project name and label fill the message.
                var dmcValidation = await this.penetrationRepository.GetPenetrationByDmc(
                    syncFailedDmcAlreadyExistErrorResponse.AffectedParams.ArticleNumber,
                    syncFailedDmcAlreadyExistErrorResponse.AffectedParams.BatchNumber,
                    syncFailedDmcAlreadyExistErrorResponse.AffectedParams.SerialNumber,
                    syncFailedDmcAlreadyExistErrorResponse.ProjectId)
                    .ConfigureAwait(false);;
                if (dmcValidation != null)
                {
                    this.notificationQueue.SetError(errorState, dmcValidation.ProjectName, dmcValidation.PenetrationLabel);
                }
            }
        }

        private void AddErrorToQueue(SyncFailedErrorState errorType)
        {
            // The error carries only the error code.
            this.notificationQueue.SetError(errorType);
        }
    }
}
