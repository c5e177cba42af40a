/*
 * Manages files under the app's file folder, keeping each project's files in a subfolder named
 * after the project id and handing back paths relative to the root folder. Saving builds the
 * target path through CombinePathFor and reports it through GetRelativePath; the two must stay in
 * step so the returned path names the file that was written. GetFullPath turns such a relative
 * path back into a full one for reading or deletion. Image copies go through the compressor, and
 * IsValidImage tests a file's leading bytes against known signatures.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using CrossCutting.Interfaces;
using DataAccess.Interfaces;
using Elteza.Metrics.Common;
using MvvmCross.Logging;
using Models.Constants;

namespace DataAccess.Providers
{
    public class LocalStorageProvider : ILocalStorageProvider
    {
        private readonly string userIconMock = "avatar.png";
        /// <summary>
        /// Each signature and the file's first four bytes pass through the same ASCII decoding, so
        /// a match is a case-insensitive string prefix test.
        /// </summary>
        private readonly string[] imageHeaders = new string[]
        {
            Encoding.ASCII.GetString(new byte[] { 0xFF, 0xD8, 0xFF }),      //JPEG & SPIFF-JPEG
            Encoding.ASCII.GetString(new byte[] { 0xFF, 0xD8, 0xFF, 0xE0 }),//JFIF
            Encoding.ASCII.GetString(new byte[] { 0x89, 0x50, 0x4E, 0x47 }),//PNG
            Encoding.ASCII.GetString(Encoding.UTF8.GetBytes("<")),          //SVG
            Encoding.ASCII.GetString(Encoding.UTF8.GetBytes("RIFF")),      //WEBP
            Encoding.ASCII.GetString(Encoding.UTF8.GetBytes("GIF")),
            Encoding.ASCII.GetString(Encoding.UTF8.GetBytes("BM")),
            Encoding.ASCII.GetString(new byte[] { 0x49, 0x49, 0x2A }),
            Encoding.ASCII.GetString(new byte[] { 0x4D, 0x4D, 0x2A }),
            Encoding.ASCII.GetString(new byte[] { 0x00, 0x00, 0x01, 0x00 })
        };

        private readonly ILocalStorageHelper localStorageHelper;
        private readonly IImageCompressor imageCompressor;
        private readonly INotificationQueue notificationQueue;

        private readonly IMvxLog log;
        private readonly IMetrics metrics;

        public LocalStorageProvider(ILocalStorageHelper localStorageHelper, IImageCompressor imageCompressor, INotificationQueue notificationQueue, IMvxLog log, IMetrics metrics)
        {
            this.localStorageHelper = localStorageHelper;
            this.imageCompressor = imageCompressor;
            this.notificationQueue = notificationQueue;
            this.log = log;
            this.metrics = metrics;
        }

        public string FileFolderPath => localStorageHelper.FileFolderPath;

        /// <summary>
        /// Without a saved icon this returns the bare file name avatar.png rather than a full path,
        /// so callers must handle both forms.
        /// </summary>
        public string UserIconPath
        {
            get
            {
                if (!File.Exists(UserIconFilePath))
                    return userIconMock;
                return UserIconFilePath;
            }
        }
        
        private string UserIconFilePath
        {
            get { return Path.Combine(localStorageHelper.FileFolderPath, "icon"); }
        }

        /// <summary>
        /// Matches fileName with any extension and returns the first hit, or null when there is
        /// none. The project folder is created as a side effect.
        /// </summary>
        public string GetPathIfExist(string fileName, long projectId)
        {
            return Directory.GetFiles(GetProjectFolder(projectId), fileName + ".*").FirstOrDefault();
        }
        
        /// <summary>
        /// Overwrites any existing file and copies from the stream's current position. Example:
        /// photo, image/jpeg, project 12 writes &lt;folder&gt;/12/photo.jpeg and returns
        /// 12/photo.jpeg.
        /// </summary>
        public async Task<string> SaveFileAsync(string fileName, string mediaType, long projectId, Stream fileStream)
        {
            var targetPath = CombinePathFor(fileName, projectId, mediaType);
            using (var file = new FileStream(targetPath, FileMode.Create, FileAccess.Write))
            {
                await fileStream.CopyToAsync(file).ConfigureAwait(false);
            }
            return GetRelativePath(fileName, projectId, mediaType);
        }

        public void DeleteFile(string path)
        {
            // A missing or blank path is ignored. An absolute path passes through Path.Combine
            // unchanged, so both relative and full paths work.
            var fullPath = GetFullPath(path);
            if (string.IsNullOrEmpty(fullPath) || !File.Exists(fullPath)) return;

            try
            {
                File.Delete(fullPath);
            }
            catch (Exception ex)
            {
                log.ErrorException($"Error attempting to delete file [${fullPath}]", ex);
                throw;
            }
        }

        /// <summary>
        /// CreateNew throws IOException when the target already exists. targetCreated is still
        /// false at that point, so the existing file is not deleted. By the time a catch runs, the
        /// using block has closed the stream, which lets the partial file be removed.
        /// </summary>
        public async Task<string> CompressAndCopyImageToProjectFolder(string sourceImagePath, string imgLocation, long projectId)
        {
            var targetImagePath = CombinePathFor(imgLocation, projectId);
            var targetCreated = false;
            try
            {
                using (var targetImageStream = new FileStream(targetImagePath, FileMode.CreateNew))
                {
                    targetCreated = true;
                    // A missing source throws FileNotFoundException, which is an IOException,
                    // after the target has been created, so the empty target is cleaned up.
                    var sourceImageSize = GetFileSize(sourceImagePath);
                    ValidateImageAllocation(sourceImageSize);
                    await imageCompressor.CompressAndCopyImageToStream(sourceImagePath, targetImageStream).ConfigureAwait(false);
                }
                return GetRelativePath(imgLocation, projectId);
            }
            catch(IOException ex)
            {
                log.ErrorException("LocalStorageProvider: Possible problem with disk spaсe during compressing", ex);
                if (targetCreated) DeleteFile(targetImagePath);
                throw;
            }
            catch (Exception ex)
            {
                log.ErrorException($"LocalStorageProvider: Error attempting to compress image. Path: [{targetImagePath}]", ex);
                DeleteFile(targetImagePath);
                throw;
            }
        }

        /// <summary>
        /// Only records a metric for oversized input and never throws, so large images are still
        /// compressed.
        /// </summary>
        public void ValidateImageAllocation(long targetImageStreamLength)
        {
            if (targetImageStreamLength > KeyConstants.MaxImageBytesLength)
            {
                metrics.TrackEvent("Image exceed 10 MB size", new System.Collections.Generic.Dictionary<string, string> { { "Image size", targetImageStreamLength.ToString() } });
            }
        }

        /// <summary>
        /// Returns an empty string when there is no file and null when reading fails, so callers
        /// see two different failure results.
        /// </summary>
        public string GetFileInBase64(string filePath)
        {
            filePath = GetFullPath(filePath);
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath)) return string.Empty;

            try
            {
                return Convert.ToBase64String(File.ReadAllBytes(filePath));
            }
            catch (Exception ex)
            {
                log.ErrorException("LocalStorageProvider Failed read file in base64 format", ex);
                metrics.TrackError("Failed to read a file in base64 format", null, ex);
                return null;
            }
        }
        
        /// <summary>
        /// Blank input gives an empty string, which the delete and base64 methods treat as a
        /// missing file.
        /// </summary>
        public string GetFullPath(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath)) return string.Empty;
            return Path.Combine(FileFolderPath, filePath);
        }

        /// <summary>
        /// Files directly in the root, such as the user icon, are kept, as are subfolders whose
        /// path ends with a restricted folder name. Directory.Delete is non-recursive, so a project
        /// folder that holds its own subfolders makes it throw.
        /// </summary>
        public void DeleteAllFilesAndFolders()
        {
            if (!Directory.Exists(FileFolderPath)) return;
            var dirs = Directory.GetDirectories(FileFolderPath).Where(x => !localStorageHelper.RestrictedFolders.Any(x.EndsWith));
            foreach (var dir in dirs)
            {
                DeleteAllFilesInFolder(dir);
                DeleteFolder(dir);
            }
        }

        public async Task SaveUserIconAsync(Stream iconStream)
        {
            using (var file = new FileStream(UserIconFilePath, FileMode.Create, FileAccess.Write))
            {
                await iconStream.CopyToAsync(file).ConfigureAwait(false);
            }
        }

        public void DeleteUserIcon()
        {
            if (!File.Exists(UserIconFilePath)) return;
            File.Delete(UserIconFilePath);
        }

        public void DeleteAllFilesInFolder(string folder)
        {
            foreach (var file in Directory.GetFiles(folder))
            {
                File.Delete(file);
            }
        }

        public bool IsValidImage(string filePath)
        {
            if (!File.Exists(filePath)) return false;
            return IsValidImageHeaders(filePath);
        }

        /// <summary>
        /// Reads up to four bytes, and in a shorter file the unread slots stay zero. An empty file
        /// fails without any comparison.
        /// </summary>
        private bool IsValidImageHeaders(string filePath)
        {
            using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                if(fs.Length > 0)
                {
                    var header = new byte[4];
                    fs.Read(header, 0, header.Length);
                    return imageHeaders.Any(str => Encoding.ASCII.GetString(header).StartsWith(str, StringComparison.InvariantCultureIgnoreCase));
                }
                else
                {
                    return false;
                } 
            }
        }

        private void DeleteFolder(string folder)
        {
            Directory.Delete(folder);
        }

        /// <summary>
        /// Example: photo with image/png under project 12 gives 12/photo.png. photo.jpg keeps its
        /// own extension, and mediaType is ignored.
        /// </summary>
        private string GetRelativePath(string fileName, long projectId, string mediaType = null)
        {
            var path = Path.Combine(projectId.ToString(), fileName);
            return Path.HasExtension(path) || string.IsNullOrEmpty(mediaType) == true ? path : Path.ChangeExtension(path, "." + GetExtensionFrom(mediaType));
        }

        private string CombinePathFor(string fileName, long projectId, string mediaType = null)
        {
            var targetPath = Path.Combine(GetProjectFolder(projectId), fileName);
            return Path.HasExtension(targetPath) || string.IsNullOrEmpty(mediaType) == true ? targetPath : Path.ChangeExtension(targetPath, "." + GetExtensionFrom(mediaType));
        }

        /// <summary>
        /// CreateDirectory does nothing when the folder already exists, so every path builder can
        /// call this to make sure the folder is present.
        /// </summary>
        private string GetProjectFolder(long projectId)
        {
            var folderName = Path.Combine(FileFolderPath, projectId.ToString());
            Directory.CreateDirectory(folderName);
            return folderName;
        }

        /// <summary>
        /// Takes the part after the first '/', so image/svg+xml yields svg+xml. A mediaType with no
        /// '/' throws IndexOutOfRangeException.
        /// </summary>
        private string GetExtensionFrom(string mediaType)
        {
            return mediaType.Split(new[] { '/' })[1];
        }

        private long GetFileSize(string sourceImagePath)
        {
            var fileInfo = new FileInfo(sourceImagePath);
            return fileInfo.Length;
        }

    }
}
