/*
 * Applies a server delta for one project to local storage and removes local records that were
 * created on the device and have already been sent. ApplyDeltaAsync runs its steps in a fixed
 * sequence. It processes sub-projects, adds stored floor plans whose path does not end in
 * ".mbtiles" to the attachment updates, upserts every bean, downloads floor plan files and images,
 * deletes removed rows and files, and finally records the highest version on the project. A static
 * CancellationTokenSource is shared by every instance. The connection handler cancels it when the
 * device goes offline and replaces it when the device is back online, and the floor plan download
 * observes that token.
 */
namespace SyncMachine.Services
{
    using CrossCutting.Extensions;
    using CrossCutting.Interfaces;
    using DataAccess.Database.Repositories;
    using Models;
    using MvvmCross.Logging;
    using Networking.Exceptions;
    using SyncMachine.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    public class DeltaService : IDeltaService
    {
        /// <summary>
        /// Lets only one connection-change handler at a time read, cancel or replace the shared
        /// token source, so a cancel and a replacement cannot interleave.
        /// </summary>
        private readonly SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);
        private readonly ISyncMachineRepository syncMachineRepository;
        private readonly IRepository<ProjectEntity> projectRepository;
        private readonly IRepository<PenetrationImageEntity> imageRepository;
        private readonly IRepository<FloorPlanEntity> floorPlansRepository;
        private readonly IRepository<FloorPlanMetaDataEntity> floorPlanMetaDataRepository;
        private readonly IFileService fileService;
        private readonly IMaxVersionHelper maxVersionHelper;
        private readonly ISubProjectService subProjectService;
        private readonly IConnection connection;

        private readonly IMvxLog log;

        /// <summary>
        /// Static, so a cancel triggered by any instance's handler also stops floor plan downloads
        /// started through every other instance. Once cancelled it stays cancelled until an online
        /// event swaps in a new source.
        /// </summary>
        private static CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        public DeltaService(
            ISyncMachineRepository syncMachineRepository,
            IRepository<ProjectEntity> projectRepository,
            IRepository<PenetrationImageEntity> imageRepository,
            IRepository<FloorPlanEntity> floorPlansRepository,
            IFileService fileService,
            IMaxVersionHelper maxVersionHelper,
            ISubProjectService subProjectService,
            IConnection connection,
            IMvxLog log,
            IRepository<FloorPlanMetaDataEntity> floorPlanMetaDataRepository)
        {
            this.syncMachineRepository = syncMachineRepository;
            this.projectRepository = projectRepository;
            this.imageRepository = imageRepository;
            this.floorPlansRepository = floorPlansRepository;
            this.fileService = fileService;
            this.maxVersionHelper = maxVersionHelper;
            this.subProjectService = subProjectService;
            this.connection = connection;
            this.log = log;
            this.floorPlanMetaDataRepository = floorPlanMetaDataRepository;
            // Ties floor plan download cancellation to connectivity from the moment the service is
            // constructed.
            this.connection.ConnectionChanged += this.OnAbilityToUseMobileInternetChanged;
        }

        /// <summary>
        /// Steps are awaited one after another, and the order matters. The attachment list must be
        /// extended before SaveProjectData reads it, and deletions run after the upserts. The
        /// version is saved last, so if any earlier step throws, the project version is not
        /// advanced and the same delta can be applied again.
        /// </summary>
        public async Task ApplyDeltaAsync(BeansContainer beansContainer, long projectId)
        {
            // SubProjectBean and AssignmentBean are dereferenced without null checks here, so the
            // container must always carry both, even if their lists are null.
            this.log.Info($"{nameof(DeltaService)} SubProjectBean C: {beansContainer.SubProjectBean.Created?.Count} U: {beansContainer.SubProjectBean.Updated?.Count} D: {beansContainer.SubProjectBean.Deleted?.Count}");
            this.log.Info($"{nameof(DeltaService)} AssignmentBean C: {beansContainer.AssignmentBean.Created?.Count} U: {beansContainer.AssignmentBean.Updated?.Count} D: {beansContainer.AssignmentBean.Deleted?.Count}");

            await this.subProjectService.ProcessUpsertSubProjectsBeanAndNotifyIfDeactivatedOrUnassignedAsync(beansContainer.AssignmentBean.Deleted, beansContainer.SubProjectBean, projectId)
                .ConfigureAwait(false);

            // Returns the same container instance, with its AttachmentBean lists changed in place.
            beansContainer = await this.AddUnsupportedFormatFloorPlansToBeanContainer(beansContainer, projectId);
            await this.SaveProjectData(beansContainer).ConfigureAwait(false);
            await this.RemoveDeletedProjectData(beansContainer).ConfigureAwait(false);
            await this.SaveProjectWithMaxVersion(beansContainer, projectId).ConfigureAwait(false);
        }

        /// <summary>
        /// Selects images with a negative Id, status Sent and this project. These are records
        /// created on the device that the server has already received. The query must run before
        /// the PenetrationImageEntity rows are deleted below, otherwise no image files would be
        /// found to remove.
        /// </summary>
        public async Task DeleteUploadedCreatedData(long projectId)
        {
            var penetrationsImages = await this.imageRepository.GetAllAsync(i => i.Id < 0 &&
                    i.SyncStatus == SyncStatus.Sent &&
                    i.ProjectId == projectId).ConfigureAwait(false);

            this.log.Info($"{nameof(DeltaService)} Delete uploaded images {penetrationsImages?.Count}");

            // A null or empty result skips the file deletion, but the row deletions below still
            // run for every entity type.
            if (penetrationsImages != null && penetrationsImages.Any())
            {
                await this.fileService.DeleteImagesAsync(penetrationsImages)
                    .ConfigureAwait(false);
            }

            this.log.Info($"{nameof(DeltaService)} Delete uploaded data {nameof(PenetrationImageEntity)}");
            // Deletion order: images, attributes and products go before penetrations, followed by
            // hierarchy values and then the two audit types.
            await this.syncMachineRepository.DeleteUploadedCreatedEntitiesFor<PenetrationImageEntity>(projectId)
                .ConfigureAwait(false);

            this.log.Info($"{nameof(DeltaService)} Delete uploaded data {nameof(PenetrationAttributeEntity)}");
            await this.syncMachineRepository.DeleteUploadedCreatedEntitiesFor<PenetrationAttributeEntity>(projectId)
                .ConfigureAwait(false);

            this.log.Info($"{nameof(DeltaService)} Delete uploaded data PenetrationProductsEntity");
            await this.syncMachineRepository.DeleteUploadedCreatedPenetrationProductsEntityFor(projectId)
                .ConfigureAwait(false);

            this.log.Info($"{nameof(DeltaService)} Delete uploaded data {nameof(PenetrationEntity)}");
            await this.syncMachineRepository.DeleteUploadedCreatedEntitiesFor<PenetrationEntity>(projectId)
                .ConfigureAwait(false);

            this.log.Info($"{nameof(DeltaService)} Delete uploaded data {nameof(HierarchyValueEntity)}");
            await this.syncMachineRepository.DeleteUploadedCreatedEntitiesFor<HierarchyValueEntity>(projectId)
                .ConfigureAwait(false);

            this.log.Info($"{nameof(DeltaService)} Delete uploaded data {nameof(Models.Audit.AuditHierarchyEntity)}");
            await this.syncMachineRepository.DeleteUploadedCreatedEntitiesFor<Models.Audit.AuditHierarchyEntity>(projectId)
                .ConfigureAwait(false);

            this.log.Info($"{nameof(DeltaService)} Delete uploaded data {nameof(Models.Audit.AuditPenetrationEntity)}");
            await this.syncMachineRepository.DeleteUploadedCreatedEntitiesFor<Models.Audit.AuditPenetrationEntity>(projectId)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Upserts the beans in a fixed order, from attachments and hierarchy through products,
        /// attributes and items to images and floor plan assignments. After the rows are stored it
        /// downloads files. Every bean except FloorPlanAssignmentBean is dereferenced directly in
        /// the log lines, so those beans must be non-null.
        /// </summary>
        private async Task SaveProjectData(BeansContainer beansContainer)
        {
            this.log.Info($"{nameof(DeltaService)} {nameof(beansContainer.AttachmentBean)} C: {beansContainer.AttachmentBean.Created?.Count} U: {beansContainer.AttachmentBean.Updated?.Count} D: {beansContainer.AttachmentBean.Deleted?.Count}");
            await this.syncMachineRepository.UpsertBean(beansContainer.AttachmentBean).ConfigureAwait(false);

            this.log.Info($"{nameof(DeltaService)} {nameof(beansContainer.ProjectHierarchyBean)} C: {beansContainer.ProjectHierarchyBean.Created?.Count} U: {beansContainer.ProjectHierarchyBean.Updated?.Count} D: {beansContainer.ProjectHierarchyBean.Deleted?.Count}");
            await this.syncMachineRepository.UpsertBean(beansContainer.ProjectHierarchyBean).ConfigureAwait(false);

            this.log.Info($"{nameof(DeltaService)} {nameof(beansContainer.HierarchyValueBean)} C: {beansContainer.HierarchyValueBean.Created?.Count} U: {beansContainer.HierarchyValueBean.Updated?.Count} D: {beansContainer.HierarchyValueBean.Deleted?.Count}");
            await this.syncMachineRepository.UpsertBean(beansContainer.HierarchyValueBean).ConfigureAwait(false);

            this.log.Info($"{nameof(DeltaService)} {nameof(beansContainer.ProductBean)} C: {beansContainer.ProductBean.Created?.Count} U: {beansContainer.ProductBean.Updated?.Count} D: {beansContainer.ProductBean.Deleted?.Count}");
            await this.syncMachineRepository.UpsertBean(beansContainer.ProductBean).ConfigureAwait(false);

            this.log.Info($"{nameof(DeltaService)} {nameof(beansContainer.ProductApprovalBean)} C: {beansContainer.ProductApprovalBean.Created?.Count} U: {beansContainer.ProductApprovalBean.Updated?.Count} D: {beansContainer.ProductApprovalBean.Deleted?.Count}");
            await this.syncMachineRepository.UpsertBean(beansContainer.ProductApprovalBean).ConfigureAwait(false);

            this.log.Info($"{nameof(DeltaService)} {nameof(beansContainer.ItemStdAttributeBean)} C: {beansContainer.ItemStdAttributeBean.Created?.Count} U: {beansContainer.ItemStdAttributeBean.Updated?.Count} D: {beansContainer.ItemStdAttributeBean.Deleted?.Count}");
            await this.syncMachineRepository.UpsertBean(beansContainer.ItemStdAttributeBean).ConfigureAwait(false);

            this.log.Info($"{nameof(DeltaService)} {nameof(beansContainer.AttributeValueBean)} C: {beansContainer.AttributeValueBean.Created?.Count} U: {beansContainer.AttributeValueBean.Updated?.Count} D: {beansContainer.AttributeValueBean.Deleted?.Count}");
            await this.syncMachineRepository.UpsertBean(beansContainer.AttributeValueBean).ConfigureAwait(false);

            this.log.Info($"{nameof(DeltaService)} {nameof(beansContainer.ConditionalAttributeBean)} C: {beansContainer.ConditionalAttributeBean.Created?.Count} U: {beansContainer.ConditionalAttributeBean.Updated?.Count} D: {beansContainer.ConditionalAttributeBean.Deleted?.Count}");
            await this.syncMachineRepository.UpsertBean(beansContainer.ConditionalAttributeBean).ConfigureAwait(false);

            this.log.Info($"{nameof(DeltaService)} {nameof(beansContainer.ConditionalValueBean)} C: {beansContainer.ConditionalValueBean.Created?.Count} U: {beansContainer.ConditionalValueBean.Updated?.Count} D: {beansContainer.ConditionalValueBean.Deleted?.Count}");
            await this.syncMachineRepository.UpsertBean(beansContainer.ConditionalValueBean).ConfigureAwait(false);

            this.log.Info($"{nameof(DeltaService)} {nameof(beansContainer.PenetrationItemBean)} C: {beansContainer.PenetrationItemBean.Created?.Count} U: {beansContainer.PenetrationItemBean.Updated?.Count} D: {beansContainer.PenetrationItemBean.Deleted?.Count}");
            await this.syncMachineRepository.UpsertBean(beansContainer.PenetrationItemBean).ConfigureAwait(false);

            this.log.Info($"{nameof(DeltaService)} {nameof(beansContainer.AdditionalProductBean)} C: {beansContainer.AdditionalProductBean.Created?.Count} U: {beansContainer.AdditionalProductBean.Updated?.Count} D: {beansContainer.AdditionalProductBean.Deleted?.Count}");
            await this.syncMachineRepository.UpsertBean(beansContainer.AdditionalProductBean).ConfigureAwait(false);

            this.log.Info($"{nameof(DeltaService)} {nameof(beansContainer.ItemAttributeBean)} C: {beansContainer.ItemAttributeBean.Created?.Count} U: {beansContainer.ItemAttributeBean.Updated?.Count} D: {beansContainer.ItemAttributeBean.Deleted?.Count}");
            await this.syncMachineRepository.UpsertBean(beansContainer.ItemAttributeBean).ConfigureAwait(false);

            this.log.Info($"{nameof(DeltaService)} {nameof(beansContainer.ImageBean)} C: {beansContainer.ImageBean.Created?.Count} U: {beansContainer.ImageBean.Updated?.Count} D: {beansContainer.ImageBean.Deleted?.Count}");
            await this.syncMachineRepository.UpsertBean(beansContainer.ImageBean).ConfigureAwait(false);

            // FloorPlanAssignmentBean is the only bean logged with null-conditional access, so it
            // may be null when it reaches UpsertBean.
            this.log.Info($"{nameof(DeltaService)} {nameof(beansContainer.FloorPlanAssignmentBean)} C: {beansContainer.FloorPlanAssignmentBean?.Created?.Count} U: {beansContainer.FloorPlanAssignmentBean?.Updated?.Count} D: {beansContainer.FloorPlanAssignmentBean?.Deleted?.Count}");
            await this.syncMachineRepository.UpsertBean(beansContainer.FloorPlanAssignmentBean).ConfigureAwait(false);

            // Files
            try
            {
                this.log.Info($"{nameof(DeltaService)} Download Attachments C: {beansContainer.AttachmentBean.Created?.Count} U: {beansContainer.AttachmentBean.Updated?.Count}");

                # pragma warning disable 4014
                // The token is read from the static source at this moment. A later replacement of
                // the source does not affect this call, but cancelling this source while the
                // download runs ends the wait.
                await this.fileService.LoadFloorPlans(beansContainer.AttachmentBean).WithCancellation(cancellationTokenSource.Token).ConfigureAwait(false);

                # pragma warning restore 4014
            }
            catch (TaskCanceledException taskCanceledException)
            {
                // Turns a cancellation caused by going offline into NoConnectionException. Callers
                // therefore see a lost connection rather than a cancelled task, and
                // ApplyDeltaAsync stops before deletions and the version update.
                throw new NoConnectionException(taskCanceledException.Message, taskCanceledException);
            }

            // Image download runs only after floor plans complete and is not bound to the shared
            // cancellation token.
            this.log.Info($"{nameof(DeltaService)} Download Images C: {beansContainer.ImageBean.Created?.Count} U: {beansContainer.ImageBean.Updated?.Count}");
            await this.fileService.SaveImagesBean(beansContainer.ImageBean).ConfigureAwait(false);
        }

        /// <summary>
        /// Each bean is handled only when the bean and its Deleted list are both non-null. An empty
        /// list is still passed on. Order runs roughly opposite to the upsert order, ending with
        /// attachments and sub-projects.
        /// </summary>
        private async Task RemoveDeletedProjectData(BeansContainer beansContainer)
        {
            if (beansContainer.ImageBean?.Deleted != null)
            {
                this.log.Info($"{nameof(DeltaService)} Delete ImageBean D: {beansContainer.ImageBean.Deleted?.Count}");
                // Image files are removed before their rows, while the Deleted entities still
                // describe which files to delete.
                await this.fileService.DeleteImagesAsync(beansContainer.ImageBean.Deleted).ConfigureAwait(false);
                await this.syncMachineRepository.DeleteRangeAsync(beansContainer.ImageBean.Deleted).ConfigureAwait(false);
            }

            if (beansContainer.ItemAttributeBean?.Deleted != null)
            {
                this.log.Info($"{nameof(DeltaService)} Delete ItemAttributeBean D: {beansContainer.ItemAttributeBean.Deleted?.Count}");
                await this.syncMachineRepository.DeleteRangeAsync(beansContainer.ItemAttributeBean.Deleted).ConfigureAwait(false);
            }

            if (beansContainer.AdditionalProductBean?.Deleted != null)
            {
                this.log.Info($"{nameof(DeltaService)} Delete AdditionalProductBean D: {beansContainer.AdditionalProductBean.Deleted?.Count}");
                await this.syncMachineRepository.DeleteRangeAsync(beansContainer.AdditionalProductBean.Deleted).ConfigureAwait(false);
            }

            if (beansContainer.PenetrationItemBean?.Deleted != null)
            {
                this.log.Info($"{nameof(DeltaService)} Delete PenetrationItemBean D: {beansContainer.PenetrationItemBean.Deleted?.Count}");
                await this.syncMachineRepository.DeleteRangeAsync(beansContainer.PenetrationItemBean.Deleted).ConfigureAwait(false);
            }

            if (beansContainer.AttributeValueBean?.Deleted != null)
            {
                this.log.Info($"{nameof(DeltaService)} Delete AttributeValueBean D: {beansContainer.AttributeValueBean.Deleted?.Count}");
                await this.syncMachineRepository.DeleteRangeAsync(beansContainer.AttributeValueBean.Deleted).ConfigureAwait(false);
            }

            if (beansContainer.ConditionalValueBean?.Deleted != null)
            {
                this.log.Info($"{nameof(DeltaService)} Delete ConditionalValueBean D: {beansContainer.ConditionalValueBean.Deleted?.Count}");
                await this.syncMachineRepository.DeleteRangeAsync(beansContainer.ConditionalValueBean.Deleted).ConfigureAwait(false);
            }

            if (beansContainer.ConditionalAttributeBean?.Deleted != null)
            {
                this.log.Info($"{nameof(DeltaService)} Delete ConditionalAttributeBean D: {beansContainer.ConditionalAttributeBean.Deleted?.Count}");
                await this.syncMachineRepository.DeleteRangeAsync(beansContainer.ConditionalAttributeBean.Deleted).ConfigureAwait(false);
            }

            if (beansContainer.ItemStdAttributeBean?.Deleted != null)
            {
                this.log.Info($"{nameof(DeltaService)} Delete ItemStdAttributeBean D: {beansContainer.ItemStdAttributeBean.Deleted?.Count}");
                await this.syncMachineRepository.DeleteRangeAsync(beansContainer.ItemStdAttributeBean.Deleted).ConfigureAwait(false);
            }

            if (beansContainer.ProductApprovalBean?.Deleted != null)
            {
                this.log.Info($"{nameof(DeltaService)} Delete ProductApprovalBean D: {beansContainer.ProductApprovalBean.Deleted?.Count}");
                await this.syncMachineRepository.DeleteRangeAsync(beansContainer.ProductApprovalBean.Deleted).ConfigureAwait(false);
            }

            if (beansContainer.ProductBean?.Deleted != null)
            {
                this.log.Info($"{nameof(DeltaService)} Delete ProductBean D: {beansContainer.ProductBean.Deleted?.Count}");
                await this.syncMachineRepository.DeleteRangeAsync(beansContainer.ProductBean.Deleted).ConfigureAwait(false);
            }

            if (beansContainer.FloorPlanAssignmentBean?.Deleted != null)
            {
                this.log.Info($"{nameof(DeltaService)} Delete FloorPlanAssignmentBean D: {beansContainer.FloorPlanAssignmentBean.Deleted?.Count}");
                await this.syncMachineRepository.DeleteRangeAsync(beansContainer.FloorPlanAssignmentBean.Deleted).ConfigureAwait(false);
            }

            if (beansContainer.HierarchyValueBean?.Deleted != null)
            {
                this.log.Info($"{nameof(DeltaService)} Delete HierarchyValueBean D: {beansContainer.HierarchyValueBean.Deleted?.Count}");
                await this.syncMachineRepository.DeleteRangeAsync(beansContainer.HierarchyValueBean.Deleted).ConfigureAwait(false);
            }

            if (beansContainer.ProjectHierarchyBean?.Deleted != null)
            {
                this.log.Info($"{nameof(DeltaService)} Delete ProjectHierarchyBean D: {beansContainer.ProjectHierarchyBean.Deleted?.Count}");
                await this.syncMachineRepository.DeleteRangeAsync(beansContainer.ProjectHierarchyBean.Deleted).ConfigureAwait(false);
            }

            if (beansContainer.AttachmentBean?.Deleted != null)
            {
                this.log.Info($"{nameof(DeltaService)} Delete AttachmentBean D: {beansContainer.AttachmentBean.Deleted?.Count}");
                // Attachment removal has three steps: files first, then floor plan metadata rows,
                // then the attachment rows themselves.
                await this.fileService.DeleteFloorPlans(beansContainer.AttachmentBean.Deleted).ConfigureAwait(false);
                // Lazy sequence of the deleted attachment Ids, read when the predicate is
                // evaluated. For example, Deleted Ids {5, 9} remove every metadata row whose
                // FloorPlanId is 5 or 9.
                var floorPlansForRemove = beansContainer.AttachmentBean.Deleted.Select(x => x.Id);
                await this.floorPlanMetaDataRepository.RemoveRangeAsync(x => floorPlansForRemove.Contains(x.FloorPlanId)).ConfigureAwait(false);
                await this.syncMachineRepository.DeleteRangeAsync(beansContainer.AttachmentBean.Deleted).ConfigureAwait(false);
            }

            if (beansContainer.SubProjectBean?.Deleted != null)
            {
                this.log.Info($"{nameof(DeltaService)} Delete SubProjectBean D: {beansContainer.SubProjectBean.Deleted?.Count}");
                await this.syncMachineRepository.DeleteRangeAsync(beansContainer.SubProjectBean.Deleted).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The project version never goes down. With a stored version of 120 and a delta maximum of
        /// 95 it stays 120. With a delta maximum of 140 it becomes 140. LocalCreatedDate is set to
        /// the device's local time on every applied delta.
        /// </summary>
        private async Task SaveProjectWithMaxVersion(BeansContainer beansContainer, long projectId)
        {
            // The result is dereferenced directly, so a project must come either from the bean or
            // from the repository.
            var project = await this.GetProjectFromBeanOrDatabase(beansContainer.ProjectBean, projectId)
                .ConfigureAwait(false);

            // The maximum is computed from the whole container after the attachment lists have
            // been extended in ApplyDeltaAsync.
            var maxVersion = this.maxVersionHelper.GetMaxVersion(beansContainer);

            project.Version = Math.Max(maxVersion, project.Version);
            project.LocalCreatedDate = DateTime.Now;

            await this.projectRepository.UpdateAsync(project).ConfigureAwait(false);

            this.log.Info($"{nameof(DeltaService)} Saved delta version {project.Version}");
        }

        /// <summary>
        /// Prefers the first Updated project, then the first Created one. The project is read from
        /// the database only when neither list holds a project.
        /// </summary>
        private async Task<ProjectEntity> GetProjectFromBeanOrDatabase(Bean<ProjectEntity> projectsBean, long projectId)
        {
            // projectsBean itself must be non-null. Only its Updated and Created lists are
            // null-checked.
            return projectsBean.Updated?.FirstOrDefault()
                ?? projectsBean.Created?.FirstOrDefault()
                ?? await this.projectRepository.GetByIdAsync(projectId).ConfigureAwait(false);
        }

        /// <summary>
        /// Re-queues this project's stored floor plans with unsupported paths so they go through
        /// UpsertBean and LoadFloorPlans again with the server's attachments. Example: unsupported
        /// {1,2,3}, Deleted {2}, Updated {3,4}, Created {1}. Dropping deleted gives {1,3}.
        /// Appending those missing from Updated gives Updated {3,4,1}. Removing Created entries
        /// leaves Updated {3,4}.
        /// </summary>
        private async Task<BeansContainer> AddUnsupportedFormatFloorPlansToBeanContainer(BeansContainer beansContainer, long projectId)
        {
            var unsupportedFormatFloorPlansByProject = await this.GetUnsupportedFormatFloorPlansByProject(projectId).ConfigureAwait(false);

            // remove duplicate entities
            if (beansContainer.AttachmentBean.Deleted != null && unsupportedFormatFloorPlansByProject.Any())
            {
                unsupportedFormatFloorPlansByProject = this.GetWithoutDuplicates(unsupportedFormatFloorPlansByProject, beansContainer.AttachmentBean.Deleted);
            }

            // add only unique entities from database
            if (unsupportedFormatFloorPlansByProject.Any())
            {
                if (beansContainer.AttachmentBean.Updated != null)
                {
                    // Only floor plans whose Id is not already in Updated are appended, so server
                    // data takes precedence over the stored copy for the same Id.
                    beansContainer.AttachmentBean.Updated.AddRange(this.GetWithoutDuplicates(unsupportedFormatFloorPlansByProject, beansContainer.AttachmentBean.Updated));
                }
                else
                {
                    // With no Updated list, the repository result list itself becomes the Updated
                    // list.
                    beansContainer.AttachmentBean.Updated = unsupportedFormatFloorPlansByProject;
                }
            }

            // remove duplicate entities
            if (beansContainer.AttachmentBean.Created != null && beansContainer.AttachmentBean.Updated != null)
            {
                // Removes from Updated every entry whose Id also appears in Created, including
                // entries sent by the server, so a floor plan is upserted and loaded only through
                // Created.
                beansContainer.AttachmentBean.Updated = this.GetWithoutDuplicates(beansContainer.AttachmentBean.Updated, beansContainer.AttachmentBean.Created);
            }

            return beansContainer;
        }

        /// <summary>
        /// A path ending in ".mbtiles" counts as supported. An empty or null path, or any other
        /// ending, counts as unsupported. The null test precedes EndsWith, so the short-circuit
        /// avoids dereferencing null when evaluated in memory. A null repository result becomes an
        /// empty list, so callers can call Any directly.
        /// </summary>
        private async Task<List<FloorPlanEntity>> GetUnsupportedFormatFloorPlansByProject(long projectId) =>
                               await this.floorPlansRepository
                               .GetAllAsync(f => f.ProjectId == projectId &&
                               (f.Path == string.Empty || f.Path == null || !f.Path.EndsWith(".mbtiles")))
                               .ConfigureAwait(false) ?? new List<FloorPlanEntity>();

        /// <summary>
        /// Keeps the items of firstList whose Id is absent from secondList, in their original
        /// order, and returns a new list. Only Ids are compared, and repeats within firstList are
        /// kept. Each item scans all of secondList.
        /// </summary>
        private List<FloorPlanEntity> GetWithoutDuplicates(IEnumerable<FloorPlanEntity> firstList, IReadOnlyCollection<FloorPlanEntity> secondList) =>
            firstList.Where(x => secondList.All(u => u.Id != x.Id)).ToList();

        /// <summary>
        /// Runs on every connection change, one at a time under the semaphore. Going offline
        /// cancels the current source. Coming online replaces it only if it was cancelled, so an
        /// active source is reused.
        /// </summary>
        private async void OnAbilityToUseMobileInternetChanged(object sender, EventArgs eventArgs)
        {
            await this.semaphoreSlim.WaitAsync();

            try
            {
                if (!this.connection.IsOnline)
                {
                    // Ends any floor plan download waiting on this token, and the wait then
                    // surfaces as NoConnectionException in SaveProjectData.
                    cancellationTokenSource.Cancel();
                    // The finally block still releases the semaphore on this early return.
                    return;
                }

                if (cancellationTokenSource.IsCancellationRequested)
                {
                    // A new source lets later downloads run, while any call already holding the
                    // old token still sees it as cancelled.
                    cancellationTokenSource = new CancellationTokenSource();
                }
            }
            finally
            {
                this.semaphoreSlim.Release();
            }
        }
    }
}
