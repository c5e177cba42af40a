using System.IO;
using System.IO.Compression;
using CrossCutting.Interfaces;
using MvvmCross.Logging;

namespace CrossCutting.Services
{
    public class Zipper : IZipper
    {
        private readonly IMvxLog log;

        public Zipper(IMvxLog log)
        {
            this.log = log;
        }

        /// <summary>
        /// Deletes any existing archive first, because ZipFile.CreateFromDirectory throws an
        /// IOException when the destination file already exists.
        /// </summary>
        public void Zip(string folderPathToZip, string destinationZipFullPath)
        {
            try
            {
                DeleteZipFileIfExist(destinationZipFullPath);
                // includeBaseDirectory is false, so the entries are the folder's contents, with no
                // top-level folder entry.
                ZipFile.CreateFromDirectory(folderPathToZip, destinationZipFullPath, CompressionLevel.Optimal, false);
            }
            catch (IOException)
            {
                // On an IOException any partial archive is removed before the exception is
                // rethrown; other exception types leave the file as it is.
                DeleteZipFileIfExist(destinationZipFullPath);
                throw;
            }
        }

        private void DeleteZipFileIfExist(string destinationZipFullPath)
        {
            if (File.Exists(destinationZipFullPath))
            {
                File.Delete(destinationZipFullPath);
            }
        }
    }
}
