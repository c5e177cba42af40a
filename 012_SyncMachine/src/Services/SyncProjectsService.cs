/*
 * Drives the per-project sync steps that the transaction coordinator calls. It pushes locally
 * changed entities through a fixed list of upload services and can roll their sent status back. It
 * also downloads and applies the server delta and refreshes project details. Upload and rollback
 * both walk the same list in the same order, one service at a time. Downloading a delta first
 * reads the locally stored project version, hands the returned delta to the delta service, and
 * then fills in sub-project category colors that are still missing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DataAccess.Database.Repositories;
using Models;
using Networking.Interfaces;
using SyncMachine.Interfaces;
using Models.Transactions;
using MvvmCross.Logging;
using SyncMachine.Services.UploadEntitiesServices;
using Models.Audit;
using System.Linq;

namespace SyncMachine.Services
{
    public class SyncProjectsService : ISyncProjectsService
    {
        private readonly IRepository<ProjectEntity> projectRepository;
        private readonly IRepository<ProjectDetailsEntity> projectDetailsRepository;
        private readonly ISubProjectService subProjectService;
        private readonly ISyncMachineProvider syncMachineProvider;
        private readonly IProjectsProvider projectsProvider;
        private readonly IDeltaService deltaService;
        private readonly IMvxLog log;

        /// <summary>
        /// Shared by upload and rollback, so both visit the entity kinds in the same order; it is
        /// built once in the constructor and not changed afterwards.
        /// </summary>
        private readonly List<IUploadEntityService<SynchronizationEntity>> uploadEntityServices;

        public SyncProjectsService(
            IRepository<ProjectEntity> projectRepository,
            ISyncMachineProvider syncMachineProvider,
            IDeltaService deltaService,
            IUploadEntityService<HierarchyValueEntity> uploadHierarchyValueService,
            IUploadEntityService<PenetrationEntity> uploadPenetrationService,
            IUploadEntityService<PenetrationAttributeEntity> uploadPenetrationAttributeService,
            IUploadEntityService<PenetrationProductEntity> uploadPenetrationProductService,
            IUploadEntityService<PenetrationImageEntity> uploadPenetrationImageService,
            IUploadEntityService<AuditBaseEntity> uploadAuditEntityService,
            IProjectsProvider projectProvider,
            IRepository<ProjectDetailsEntity> projectDetailsRepository,
            IMvxLog log,
            ISubProjectService subProjectService)
        {
            this.projectRepository = projectRepository;
            this.subProjectService = subProjectService;
            this.syncMachineProvider = syncMachineProvider;
            this.deltaService = deltaService;
            this.projectsProvider = projectProvider;
            this.projectDetailsRepository = projectDetailsRepository;
            this.log = log;

            // The list order is the processing order: hierarchy values first, then penetrations,
            // their attributes, products and images, and audit records last.
            uploadEntityServices = new List<IUploadEntityService<SynchronizationEntity>>
            {
                uploadHierarchyValueService,
                uploadPenetrationService,
                uploadPenetrationAttributeService,
                uploadPenetrationProductService,
                uploadPenetrationImageService,
                uploadAuditEntityService
            };
        }

        /// <summary>
        /// Each service is awaited before the next one starts. If a service throws, the loop stops
        /// and later entity kinds are not uploaded in this call. Anything earlier services already
        /// marked as sent stays that way until RollbackTransactionChangesAsync runs.
        /// </summary>
        public async Task UploadDeltaProjectAsync(TransactionEntity transaction)
        {
            foreach(var service in uploadEntityServices)
            {
                await service.UploadEntities(transaction).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Clears locally created data that the server now holds, matched only by the transaction's
        /// ProjectId; the coordinator calls this only after a commit reports CommitSuccess.
        /// </summary>
        public Task DeleteUploadedCreatedDataAsync(TransactionEntity transaction)
        {
            return deltaService.DeleteUploadedCreatedData(transaction.ProjectId);
        }

        public async Task LoadProjectDetailsAsync(long projectId)
        {
            // When the provider returns null nothing is written, so any locally stored details
            // stay as they were.
            var projectDetails = await projectsProvider.GetProjectDetails(projectId).ConfigureAwait(false);

            if (projectDetails != null)
            {
                var existingDetails = await projectDetailsRepository.GetAsync(x => x.ProjectId == projectId).ConfigureAwait(false);
                // Copying the stored row's Id makes the update target the existing record for this
                // project; when no row exists the Id becomes null.
                projectDetails.Id = existingDetails?.Id;
                projectDetails.IsDownloaded = true;
                await projectDetailsRepository.UpdateAsync(projectDetails).ConfigureAwait(false);
            }
        }

        public async Task DownloadAndApplyDeltaAsync(long projectId)
        {
            // Falls back to version 0 when the project is not stored locally or its version is
            // null. For example, a missing project requests the delta with version 0, while a
            // project stored at version 12 requests it with 12.
            var localVersion = (await projectRepository.GetByIdAsync(projectId).ConfigureAwait(false))?.Version ?? 0;
            log.Info($"{nameof(SyncProjectsService)} Requested delta {localVersion}");
            var deltaBeans = await syncMachineProvider.GetProjectDeltaAsync(projectId, localVersion).ConfigureAwait(false);

            await deltaService.ApplyDeltaAsync(deltaBeans, projectId).ConfigureAwait(false);
            // Runs only after the delta has been applied, so the missing-color check sees the
            // post-delta data.
            await UpdateSubProjectsColorIfNeeded(projectId).ConfigureAwait(false);
        }

        /// <summary>
        /// Walks the same list as the upload, asking each service to undo its sent status; as with
        /// the upload, a failing service stops the remaining ones.
        /// </summary>
        public async Task RollbackTransactionChangesAsync(TransactionEntity transaction)
        {
            foreach(var service in uploadEntityServices)
            {
                await service.RollbackSentStatus(transaction).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Each sub-project with a missing color costs one provider call, and the calls are made
        /// one after another. All fetched colors are then written back in a single UpdateRange
        /// call, which is skipped when nothing is missing.
        /// </summary>
        private async Task UpdateSubProjectsColorIfNeeded(long projectId)
        {
            var subProjectsToUpdate = await subProjectService.GetSubProjectsWithMissingColor(projectId).ConfigureAwait(false);
            if (subProjectsToUpdate.Any())
            {
                foreach (var subProject in subProjectsToUpdate)
                {
                    var colorInfo = await projectsProvider.GetSubProjectColorAsync(subProject.ProjectId, subProject.CategoryId).ConfigureAwait(false);
                    subProject.CategoryColor = colorInfo.CategoryColor;
                }

                await subProjectService.UpdateRange(subProjectsToUpdate).ConfigureAwait(false);
            }
        }
    }
}
