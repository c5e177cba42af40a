/*
 * Gives the paths for files, the backup and the database, a list of restricted folders, the backup
 * file name and an asynchronous call that creates a backup and returns a string.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CrossCutting.Interfaces
{
    public interface ILocalStorageHelper
    {
        string FileFolderPath { get; }

        string BackupFilePath { get; }

        string DatabasePath { get; }

        List<string> RestrictedFolders { get; }

        string GetBackupFileName();

        Task<string> CreateBackupFlie();
    }
}
