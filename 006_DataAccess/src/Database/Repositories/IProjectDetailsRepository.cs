/*
 * Extends the generic repository for project details with reads returning project info for all
 * projects or one, and projects with images to download.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Models;
using Models.Service;

namespace DataAccess.Database.Repositories
{
    public interface IProjectDetailsRepository : IRepository<ProjectDetailsEntity>
    {
        Task<List<ProjectInfo>> GetAll();
        Task<ProjectInfo> GetProjectInfo(long projectId);
        Task<List<ProjectForDownloadImages>> GetProjectsForImagesForDownload();
    }
}
