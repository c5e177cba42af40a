/*
 * Applies an incoming bean of sub-project changes for one project and queues user notifications
 * for sub-projects that became unassigned or deactivated. It loads the project's active
 * sub-projects with their Project and sorts each by whether its category is in the assignment list
 * or marked inactive in the bean's Updated entries. It then saves the unassigned flags, queues a
 * cleanup sync command if any sub-project was unassigned, upserts the bean and sends one
 * notification per affected sub-project. The remaining members are thin repository wrappers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using CrossCutting.Enums;
using CrossCutting.Interfaces;
using DataAccess.Database.Repositories;
using Models;
using Models.Helpers;
using Models.Synchronization.Commands;
using SyncMachine.Interfaces;

namespace SyncMachine.Services
{
  public class SubProjectService : ISubProjectService
  {
    private readonly ISubProjectRepository subProjectsRepository;
    private readonly INotificationQueue notificationQueue;
    private readonly ISyncMachineService syncMachineService;
    private readonly ISyncMachineRepository syncMachnieRepository;

    public SubProjectService(ISubProjectRepository subProjectsRepository,
        INotificationQueue notificationQueue,
        ISyncMachineService syncMachineService,
        ISyncMachineRepository syncMachnieRepository)
    {
      this.subProjectsRepository = subProjectsRepository;
      this.notificationQueue = notificationQueue;
      this.syncMachineService = syncMachineService;
      this.syncMachnieRepository = syncMachnieRepository;
    }

    public async Task ProcessUpsertSubProjectsBeanAndNotifyIfDeactivatedOrUnassignedAsync(List<Assignment> assignments, Bean<SubProjectEntity> subProjectsBean, long projectId)
    {
      // Only active (Status true) sub-projects are loaded, with Project included for its name.
      var existingSubProjects = await this.subProjectsRepository.GetSubProjectsWithProjectsAsync(x => x.ProjectId == projectId && x.Status).ConfigureAwait(false);

      var deactivatedSubProjectsInfo = new List<SubProjectInfo>();
      var unassiagnedSubProjectsInfo = new List<SubProjectInfo>();

      // Category ids in assignments mark sub-projects to unassign; a null list means none are.
      var unassignedCategories = assignments != null
          ? assignments.Select(x => x.CategoryId).ToList()
          : new List<long>();
      var updateInactiveCategories =
          subProjectsBean.Updated != null
              ? subProjectsBean.Updated.Where(x => !x.Status).Select(x => x.CategoryId).ToList()
              : new List<int>();

      foreach (var existingSubProject in existingSubProjects)
      {
        // Unassignment wins: a category that is both unassigned and deactivated only gets the
        // unassigned notice.
        if (unassignedCategories.Contains(existingSubProject.CategoryId))
        {
          unassiagnedSubProjectsInfo.Add(new SubProjectInfo
          {
            CategoryName = existingSubProject.CategoryName,
            ProjectName = existingSubProject.Project.ProjectName
          });
          existingSubProject.IsUnassigned = true;
        }
        else if (updateInactiveCategories.Contains(existingSubProject.CategoryId))
        {
          deactivatedSubProjectsInfo.Add(new SubProjectInfo
          {
            CategoryName = existingSubProject.CategoryName,
            ProjectName = existingSubProject.Project.ProjectName
          });
        }

        // Project is cleared once its name has been copied; the sub-projects are saved without it
        // below.
        existingSubProject.Project = null;
      }

      // Unassigned flags are saved and notified before the bean is upserted and deactivations are
      // notified.
      await SaveAndNotifyUnassignedSubProjects(projectId, existingSubProjects, unassiagnedSubProjectsInfo).ConfigureAwait(false);
      await SaveAndNotifyDeactivatedSubProjects(subProjectsBean, projectId, deactivatedSubProjectsInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// Active, assigned sub-projects whose color is null or empty.
    /// </summary>
    public Task<List<SubProjectEntity>> GetSubProjectsWithMissingColor(long projectId) => this.subProjectsRepository.GetAllAsync(x => x.ProjectId == projectId &&
      (x.CategoryColor == null || x.CategoryColor == string.Empty) && !x.IsUnassigned && x.Status);

    public Task UpdateRange(List<SubProjectEntity> subProjects) => this.subProjectsRepository.UpdateRangeAsync(subProjects);

    private async Task SaveAndNotifyDeactivatedSubProjects(Bean<SubProjectEntity> subProjectsBean, long projectId,
        IEnumerable<SubProjectInfo> deactivatedSubProjectsInfo)
    {
      await syncMachnieRepository.UpsertBean(subProjectsBean).ConfigureAwait(false);
      Notify(InfoState.SubProjectDeactivated, deactivatedSubProjectsInfo, projectId);
    }

    private async Task SaveAndNotifyUnassignedSubProjects(long projectId, List<SubProjectEntity> subProjects,
        IEnumerable<SubProjectInfo> unassiagnedSubProjectsInfo)
    {
      await this.subProjectsRepository.UpdateRangeAsync(subProjects).ConfigureAwait(false);

      if (unassiagnedSubProjectsInfo.Any())
      {
        // One DeleteUnassignedSubProject command is added per call, however many sub-projects were
        // unassigned.
        await syncMachineService.AddAsync(new SyncCommandEntity
        {
          ProjectId = projectId,
          Type = SyncType.DeleteUnassignedSubProject
        });
      }

      Notify(InfoState.SubProjectUnassigned, unassiagnedSubProjectsInfo, projectId);
    }

    /// <summary>
    /// Sends one notification per sub-project; an empty list sends nothing.
    /// </summary>
    private void Notify(InfoState state, IEnumerable<SubProjectInfo> subProjects, long projectId)
    {
      foreach (var subProject in subProjects)
      {
        this.notificationQueue.SetInfo(state, subProject, projectId);
      }
    }
  }
}
