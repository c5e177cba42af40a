/*
 * Deletes one project's data or its sub-projects by id, or all files and the database.
 */
using System.Threading.Tasks;

namespace SyncMachine.Interfaces
{
    public interface IDeleteService
    {
        Task DeleteProjectDataByIdAsync(long projectId);

        Task DeleteSubProjectsAsync(long projectId);

        void DeleteFilesAndDatabase();
    }
}
