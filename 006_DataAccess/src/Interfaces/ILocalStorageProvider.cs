/*
 * Declares file storage operations. These cover saving streams by project and media type, locating
 * files, reading them as Base64, and compressing images into a project folder. It also validates
 * images, manages a user icon, and deletes files and folders in bulk.
 */
using System.IO;
using System.Threading.Tasks;

namespace DataAccess.Interfaces
{
    public interface ILocalStorageProvider
    {
        string FileFolderPath { get; }
        string UserIconPath { get; }
        Task<string> SaveFileAsync(string fileName, string mediaType, long projectId, Stream fileStream);
        string GetPathIfExist(string fileName, long projectId);
        void DeleteFile(string path);
        Task<string> CompressAndCopyImageToProjectFolder(string imagePath, string imgLocation, long projectId);
        string GetFileInBase64(string filePath);
        string GetFullPath(string filePath);
        void DeleteAllFilesAndFolders();
        Task SaveUserIconAsync(Stream iconStream);
        void DeleteUserIcon();
        void DeleteAllFilesInFolder(string folder);
        bool IsValidImage(string filePath);
    }
}
