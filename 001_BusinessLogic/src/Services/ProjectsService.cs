/*
 * Gives the application one entry point for downloading, synchronizing and storing projects
 * locally. Remote calls go through the projects provider and the sync projects service; their
 * failures become error states on the notification queue instead of being thrown. Downloads,
 * synchronizations and deletions are not run here: they are queued as sync commands on the sync
 * machine, which StartSync starts together with image downloading. The sync machine's finished and
 * restarted events are passed on as this service's own events, and the local repositories answer
 * questions about project details and unsynced changes.
 */
using System.Collections.Generic;
using BusinessLogic.Interfaces;
using CrossCutting.Enums;
using CrossCutting.Events;
using System.Linq;
using System.Threading.Tasks;
using DataAccess.Database.Repositories;
using Models;
using Networking.Exceptions;
using Networking.Extensions;
using Networking.Interfaces;
using SyncMachine.Interfaces;
using Models.Synchronization.Commands;
using System.Threading;
using SyncMachine.Services;

namespace BusinessLogic.Services
{
    using System;
    using System.Linq.Expressions;
    using CrossCutting.Interfaces;
    using Models.Service;

    public class ProjectsService : IProjectsService
    {
        private readonly IProjectsProvider projectsProvider;
        private readonly ISyncMachineService syncMachineService;
        private readonly IProjectDetailsRepository projectDetailsRepository;
        private readonly IRepository<ProjectEntity> projectRepository;
        private readonly IRepository<HierarchyEntity> hierarchyRepository;
        private readonly IRepository<HierarchyValueEntity> hierarchyValueRepository;
        private readonly IRepository<PenetrationEntity> penetrationRepository;
        private readonly IPenetrationProductRepository penetrationProductRepository;
        private readonly IRepository<PenetrationAttributeEntity> penetrationAttributeRepository;
        private readonly IPenetrationImageRepository penetrationImageRepository;
        private readonly IRepository<SubProjectEntity> subProjectsRepository;
        private readonly INotificationQueue notificationQueue;
        private readonly IDownloadImageService imageService;
        /// <summary>
        /// Lets only one StartLoadAsync run its check-then-insert at a time, so two calls for the
        /// same project cannot both find it missing and add it twice.
        /// </summary>
        private readonly SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);
        private readonly ISyncProjectsService syncProjectsService;

        /// <summary>
        /// Raised with this service as sender whenever the sync machine raises SyncFinished; the
        /// event args are passed through unchanged.
        /// </summary>
        public event System.EventHandler<SyncEventArgs> SyncFinished;

        public event System.EventHandler SyncRestarted;

        public ProjectsService(IProjectsProvider projectsProvider,
            ISyncMachineService syncMachineService,
            INotificationQueue notificationQueue,
            IProjectDetailsRepository projectDetailsRepository,
            IRepository<ProjectEntity> projectRepository,
            IRepository<HierarchyEntity> hierarchyRepository,
            IRepository<SubProjectEntity> subProjectsRepository,
            IRepository<HierarchyValueEntity> hierarchyValueRepository,
            IRepository<PenetrationEntity> penetrationRepository,
            IPenetrationProductRepository penetrationProductRepository,
            IRepository<PenetrationAttributeEntity> penetrationAttributeRepository,
            IPenetrationImageRepository penetrationImageRepository,
            ISyncProjectsService syncProjectsService,
            IDownloadImageService imageService)
        {
            this.projectsProvider = projectsProvider;
            this.syncMachineService = syncMachineService;
            this.projectDetailsRepository = projectDetailsRepository;
            this.projectRepository = projectRepository;
            this.hierarchyRepository = hierarchyRepository;
            this.subProjectsRepository = subProjectsRepository;
            this.notificationQueue = notificationQueue;
            this.hierarchyValueRepository = hierarchyValueRepository;
            this.penetrationRepository = penetrationRepository;
            this.penetrationProductRepository = penetrationProductRepository;
            this.penetrationAttributeRepository = penetrationAttributeRepository;
            this.penetrationImageRepository = penetrationImageRepository;
            this.syncProjectsService = syncProjectsService;
            this.imageService = imageService;
            // Subscribing in the constructor keeps both relays active for the service's whole
            // lifetime; the events are raised on whatever thread the sync machine raises its own
            // events on.
            this.syncMachineService.SyncFinished += this.SyncMachine_SyncFinished;
            this.syncMachineService.SyncRestarted += this.SyncMachine_SyncRestarted;
        }

        /// <summary>
        /// Returns assigned projects that are not yet downloaded; for example, if projects 1, 2 and
        /// 3 are assigned and 2 is downloaded, the result is 1 and 3. The filter is a deferred
        /// Where and runs again on each enumeration. On an exception the error is queued and the
        /// method returns the value held at that moment, which is empty if the provider call itself
        /// failed.
        /// </summary>
        public async Task<IEnumerable<ProjectDetailsEntity>> GetAssignedProjectsAsync()
        {
            var projectDetails = Enumerable.Empty<ProjectDetailsEntity>();
            try
            {
                projectDetails = await this.projectsProvider.GetAssignedProjectsAsync().ConfigureAwait(false);
                // A null or empty provider result skips the local lookup and is returned as it is,
                // so the caller can receive null.
                if (projectDetails != null && projectDetails.Any())
                {
                    var downloadedProjects = await GetDownloadedProjectsAsync().ConfigureAwait(false);
                    projectDetails = projectDetails.Where(assignedProject => downloadedProjects.All(downloadedProject => downloadedProject.ProjectId != assignedProject.ProjectId));
                }
            }
            catch (LoginRequestException exception)
            {
                // The specific catches must stay above the general Exception catch; C# rejects a
                // specific catch placed after a more general one.
                this.notificationQueue.SetError(exception.LoginErrorState.ConvertToErrorState());
            }
            catch (NoConnectionException)
            {
                this.notificationQueue.SetError(ErrorState.BadConnections);
            }
            catch (Exception)
            {
                this.notificationQueue.SetError(ErrorState.UnknownException);
            }

            return projectDetails;
        }

        public Task<List<ProjectInfo>> GetDownloadedProjectsAsync()
        {
            return this.projectDetailsRepository.GetAll();
        }

        /// <summary>
        /// Errors are reported only through the notification queue, so the returned task completes
        /// normally even when loading failed.
        /// </summary>
        public async Task LoadProjectDetailsAsync(long projectId)
        {
            try
            {
                await this.syncProjectsService.LoadProjectDetailsAsync(projectId).ConfigureAwait(false);
            }
            catch (LoginRequestException exception)
            {
                this.notificationQueue.SetError(exception.LoginErrorState.ConvertToErrorState());
            }
            catch (NoConnectionException)
            {
                this.notificationQueue.SetError(ErrorState.BadConnections);
            }
            catch (Exception)
            {
                this.notificationQueue.SetError(ErrorState.UnknownException);
            }
        }

        /// <summary>
        /// Leaves out the unassigned sub-project and any sub-project whose Status flag is false.
        /// </summary>
        public Task<List<SubProjectEntity>> GetProjectCategoriesAsync(long projectId)
        {
            return this.subProjectsRepository.GetAllAsync(sp => sp.ProjectId == projectId && !sp.IsUnassigned && sp.Status);
        }

        /// <summary>
        /// Registers the project locally on the first load, then queues a zero-delta download
        /// command in every case, including when the project already existed.
        /// </summary>
        public async Task StartLoadAsync(ProjectDetailsEntity projectDetails)
        {
            await this.semaphoreSlim.WaitAsync();
            try
            {
                var project = await this.projectRepository.GetByIdAsync(projectDetails.ProjectId).ConfigureAwait(false);
                if (project == null)
                {
                    // The project row and its details row are added only when the project row is
                    // missing; if the project row already exists, the details row is left as it
                    // is.
                    await this.projectRepository.AddAsync(new ProjectEntity { Id = projectDetails.ProjectId }).ConfigureAwait(false);
                    await this.projectDetailsRepository.AddAsync(projectDetails).ConfigureAwait(false);
                }
            }
            finally
            {
                this.semaphoreSlim.Release();
            }

            // The command is queued after the semaphore is released, so concurrent calls for the
            // same project can each queue one.
            await this.syncMachineService.AddAsync(new SyncCommandEntity { ProjectId = projectDetails.ProjectId, Type = SyncType.DownLoadZeroDelta }).ConfigureAwait(false);
        }

        public async Task SynchronizeProjectAsync(long projectId)
        {
            await this.syncMachineService.AddAsync(new SyncCommandEntity { ProjectId = projectId, Type = SyncType.Synchronize }).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns null when no details row exists; otherwise it attaches the project and its
        /// hierarchies, replacing whatever Project the details row already held.
        /// </summary>
        public async Task<ProjectDetailsEntity> GetProjectDetailsAsync(long projectId)
        {
            var projectDetails = await this.projectDetailsRepository.GetAsync(x => x.ProjectId == projectId).ConfigureAwait(false);
            if (projectDetails != null)
            {
                projectDetails.Project = await this.projectRepository.GetByIdAsync(projectId).ConfigureAwait(false);
                projectDetails.Project.Hierarchies = await this.hierarchyRepository.GetAllAsync(x => x.ProjectId == projectId).ConfigureAwait(false);
            }

            return projectDetails;
        }

        public async Task<List<long>> GetSyncingProjects(SyncType syncType)
        {
            return await this.syncMachineService.GetSyncingProjects(syncType).ConfigureAwait(false);
        }

        /// <summary>
        /// Starts the sync machine synchronously and then returns the image download task as the
        /// task of this method.
        /// </summary>
        public Task StartSync()
        {
            this.syncMachineService.Start();
            return this.imageService.StartDownloadImages();
        }

        /// <summary>
        /// The delete command is queued before image downloads for the project are cancelled; the
        /// deletion itself runs later on the sync machine.
        /// </summary>
        public async Task DeleteProjectAsync(long projectId)
        {
            await this.syncMachineService.AddAsync(new SyncCommandEntity { ProjectId = projectId, Type = SyncType.Delete }).ConfigureAwait(false);
            await this.imageService.CancelDownloadImages(projectId).ConfigureAwait(false);
        }

        /// <summary>
        /// True if any local hierarchy value, penetration, penetration product, attribute or image
        /// of the project has a SyncStatus other than Synced. All five queries run one after
        /// another, even when an earlier one is already true.
        /// </summary>
        public async Task<bool> IsProjectUpdatedAsync(long projectId)
        {
            var isHierarchyValuesUpdated = await this.hierarchyValueRepository.AnyAsync(x => x.ProjectId == projectId && x.SyncStatus != SyncStatus.Synced).ConfigureAwait(false);
            var isPenetrationsUpdated = await this.penetrationRepository.AnyAsync(x => x.ProjectId == projectId && x.SyncStatus != SyncStatus.Synced).ConfigureAwait(false);
            var isPenetrationProductsUpdated = await this.penetrationProductRepository.AnyUnsynced(projectId).ConfigureAwait(false);
            var isPenetrationAttributesUpdated = await this.penetrationAttributeRepository.AnyAsync(x => x.ProjectId == projectId && x.SyncStatus != SyncStatus.Synced).ConfigureAwait(false);
            var isPenetrationImagesUpdated = await this.penetrationImageRepository.AnyAsync(x => x.ProjectId == projectId && x.SyncStatus != SyncStatus.Synced).ConfigureAwait(false);

            return isHierarchyValuesUpdated || isPenetrationsUpdated || isPenetrationProductsUpdated || isPenetrationAttributesUpdated || isPenetrationImagesUpdated;
        }

        public Task<ProjectInfo> GetProjectInfo(long projectId)
        {
            return this.projectDetailsRepository.GetProjectInfo(projectId);
        }

        private void SyncMachine_SyncFinished(object sender, SyncEventArgs syncEventArgs)
        {
            this.SyncFinished?.Invoke(this, syncEventArgs);
        }

        private void SyncMachine_SyncRestarted(object sender, EventArgs eventArgs)
        {
            this.SyncRestarted?.Invoke(this, eventArgs);
        }
    }
}
