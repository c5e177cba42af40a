/*
 * Base for platform storage helpers: subclasses set the file folder, database path, restricted
 * folders and backup path. This class builds backup file names and zips the file folder into a
 * backup archive.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CrossCutting.Interfaces;
using CrossCutting.Services;

namespace CrossCutting.Services
{
    public abstract class LocalStorageHelperBase : ILocalStorageHelper
    {
        private readonly IDeviceInfoService deviceInfoService;
        private readonly IZipper zipper;

        protected const string DatabaseFileName = "EltezaFDMDb.db";

        public LocalStorageHelperBase(IDeviceInfoService deviceInfoService, IZipper zipper)
        {
            this.deviceInfoService = deviceInfoService;
            this.zipper = zipper;
        }

        public string FileFolderPath { get; protected set; }

        public string DatabasePath { get; protected set; }

        /// <summary>
        /// Null unless a subclass overrides it; CreateBackupFlie then passes null to Zip.
        /// </summary>
        public virtual string BackupFilePath => null;

        public virtual List<string> RestrictedFolders { get; protected set; }

        public string GetBackupFileName()
        {
            var appName = deviceInfoService.AppName;
            // Uses local time to the minute, with hyphens in place of colons, so two backups made
            // in the same minute get the same name.
            var date = DateTime.Now.ToString("yyyy-MM-dd'T'HH-mm");
            return $"{appName}_backup_{date}.zip";
        }

        public virtual Task<string> CreateBackupFlie()
        {
            // Read once before Task.Run, so the zipped path and the returned path are the same
            // value even if the property is computed.
            var backupFile = BackupFilePath;
            return Task.Run(() =>
            {
                // The zipping runs on a thread-pool thread, so callers can await the backup
                // without blocking the UI.
                zipper.Zip(FileFolderPath, backupFile);
                return backupFile;
            });
        }
    }
}
