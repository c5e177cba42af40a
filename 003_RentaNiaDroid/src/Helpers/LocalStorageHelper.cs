/*
 * Supplies Android-specific storage paths to a shared base helper and extends backup creation.
 * After the base builds the backup file, the file is copied into the public Documents folder. On
 * API 29 and later the copy goes through MediaStore. Earlier versions write directly into the
 * public Documents directory.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using CrossCutting.Interfaces;
using CrossCutting.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace RentaNia.Droid.Helpers
{
    public class LocalStorageHelper : LocalStorageHelperBase
    {
        private const string BackupMimeType = "application/zip";
        private const string DocumentsVolumeName = "external";

        public LocalStorageHelper(IDeviceInfoService deviceInfoService, IZipper zipper) : base(deviceInfoService, zipper)
        {
            // The database file sits directly in the folder resolved for MyDocuments.
            FileFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            DatabasePath = Path.Combine(FileFolderPath, "EltezaFDMDb.db");
        }

        /// <summary>
        /// Evaluated on each access, combining the app-specific external files root with whatever
        /// GetBackupFileName returns at that moment.
        /// </summary>
        public override string BackupFilePath { get => Path.Combine(Application.Context.GetExternalFilesDir(null).AbsolutePath, GetBackupFileName()); }
        /// <summary>
        /// A new list is built on every get, so a caller that changes it does not affect later
        /// reads.
        /// </summary>
        public override List<string> RestrictedFolders
        {
            get
            {
                var folders = new List<string>();
                folders.Add(".__override__");
                folders.Add(".config");
                folders.Add(".local");
                folders.Add("_logs");
                folders.Add("appcenter");
                folders.Add("error");
                return folders;
            }
        }

        public async override Task<string> CreateBackupFlie()
        {
            var backupFile = await base.CreateBackupFlie().ConfigureAwait(false);
            // If copying to Documents throws, the exception propagates even though the backup file
            // already exists at its path.
            await CopyToDocumentsFolder(backupFile, BackupMimeType);
            return backupFile;
        }

        private async Task CopyToDocumentsFolder(string filePath, string mimeType)
        {
            var fileName = GetFileNameFromPath(filePath);
            // The using blocks dispose both streams, closing the shared copy before the method
            // returns.
            using (var file = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                using (var sharedFile = GetDocumentsFileSteam(fileName, mimeType))
                {
                    await file.CopyToAsync(sharedFile).ConfigureAwait(false);
                }
            }
        }

        private Stream GetDocumentsFileSteam(string fileName, string mimeType)
        {
            var relativeLocation = Android.OS.Environment.DirectoryDocuments;
            // From API 29 the file is inserted as a MediaStore row under the Documents relative
            // path, and the returned stream writes its content.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 29)
            {
                var contentValues = new ContentValues();
                contentValues.Put(MediaStore.IMediaColumns.DisplayName, fileName);
                contentValues.Put(MediaStore.IMediaColumns.MimeType, mimeType);
                contentValues.Put(MediaStore.IMediaColumns.RelativePath, relativeLocation);

                var fileUri = Application.Context.ContentResolver.Insert(MediaStore.Files.GetContentUri(DocumentsVolumeName), contentValues);
                // Insert can return null when no row was created, so this fails with a clear
                // message instead of opening a null URI.
                if (fileUri == null)
                {
                    throw new InvalidOperationException("Can not get URI for a shared folder");
                }
                return Application.Context.ContentResolver.OpenOutputStream(fileUri);
            }

            // Older versions create the public Documents directory if it is missing, and
            // FileMode.Create overwrites any file of the same name.
            var folderPath = Android.OS.Environment.GetExternalStoragePublicDirectory(relativeLocation).AbsolutePath;
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }

            return new FileStream(System.IO.Path.Combine(folderPath, fileName), FileMode.Create, FileAccess.Write);
        }

        private string GetFileNameFromPath(string filePath)
        {
            // Splits on forward slashes only, so "/storage/x/backup.zip" gives "backup.zip", and a
            // path with no slash comes back whole.
            return filePath.Split("/", StringSplitOptions.None).Last();
        }
    }
}
