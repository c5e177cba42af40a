/*
 * Declares project loading and sync: listing assigned and downloaded projects, loading a project
 * with its details and categories, syncing one project or starting a general sync, deleting a
 * project, and reading its info. SyncFinished carries SyncEventArgs, while SyncRestarted uses
 * plain EventArgs.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CrossCutting.Events;
using Models;
using Models.Service;

namespace BusinessLogic.Interfaces
{
	public interface IProjectsService
	{
		event EventHandler<SyncEventArgs> SyncFinished;

		event EventHandler SyncRestarted;

		Task<IEnumerable<ProjectDetailsEntity>> GetAssignedProjectsAsync();

		Task<List<ProjectInfo>> GetDownloadedProjectsAsync();

		Task StartLoadAsync(ProjectDetailsEntity project);

		Task SynchronizeProjectAsync(long projectId);

		Task<ProjectDetailsEntity> GetProjectDetailsAsync(long projectId);

		Task LoadProjectDetailsAsync(long projectId);

		Task<List<SubProjectEntity>> GetProjectCategoriesAsync(long projectId);

		Task StartSync();

		Task DeleteProjectAsync(long projectId);

		Task<ProjectInfo> GetProjectInfo(long projectId);
	}
}
