using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using BusinessLogic;
using BusinessLogic.Helpers;
using BusinessLogic.Interfaces;
using BusinessLogic.Services;
using CrossCutting.Enums;
using CrossCutting.Interfaces;
using CrossCutting.Services;
using Elteza.Metrics.AppCenter;
using Elteza.Metrics.Common;
using MvvmCross.IoC;
using MvvmCross.Localization;
using MvvmCross.Plugin.ResxLocalization;

namespace RentaNia.Tests.BusinessLogic;

/// <summary>What Android's LocalStorageHelper gives: data in one temp folder, backups in another, the logs folder kept by a wipe.</summary>
public class FolderStorageHelper : LocalStorageHelperBase
{
    private readonly string backupFolder;

    public FolderStorageHelper(IDeviceInfoService deviceInfo, IZipper zipper) : base(deviceInfo, zipper)
    {
        FileFolderPath = TestEnvironment.NewFolder();
        DatabasePath = Path.Combine(FileFolderPath, DatabaseFileName);
        backupFolder = TestEnvironment.NewFolder();
        RestrictedFolders = new List<string> { "_logs" };
    }

    public override string BackupFilePath => Path.Combine(backupFolder, GetBackupFileName());
}

/// <summary>Android's ImageCompressor for photos that need no re-encoding: copies them.</summary>
public class CopyingImageCompressor : BaseImageCompressor, IImageCompressor
{
    public Task CompressAndCopyImageToStream(string sourceImagePath, FileStream targetImageStream)
        => CopyImageWithoutCompressing(sourceImagePath, targetImageStream);
}

/// <summary>Android's BackgroundTaskService without its wake lock.</summary>
public class PlainBackgroundTaskService : IBackgroundTaskService
{
    public Task RunInBackgroundAsync(Func<Task> action) => Task.Run(action);
}

/// <summary>
/// A fresh container joined as the app joins it: Android's Setup part by the stand-ins above,
/// then what AppInitializer and ViewModelsInitializer register for the business layer (002 and
/// 013 are not in the build yet), then BLInitializer.Init.
/// </summary>
public static class BusinessApp
{
    public static IMvxIoCProvider Start()
    {
        var ioc = MvxIoCProvider.Initialize();
        ioc.LazyConstructAndRegisterSingleton<ILocalStorageHelper, FolderStorageHelper>();
        ioc.RegisterType<IBackgroundTaskService, PlainBackgroundTaskService>();
        ioc.RegisterType<IImageCompressor, CopyingImageCompressor>();
        ioc.RegisterType<IRegionHelper, RegionHelper>();

        ioc.RegisterSingleton<IMvxTextProvider>(new MvxResxTextProvider(Localization.Resources.Strings.ResourceManager));
        ioc.LazyConstructAndRegisterSingleton<IConnection, Connection>();
        ioc.RegisterType<IMetrics, AppCenterMetrics>();
        ioc.LazyConstructAndRegisterSingleton<ISettingsStorageService, SettingsStorageService>();
        ioc.LazyConstructAndRegisterSingleton<INotificationQueue, NotificationQueue>();
        ioc.RegisterType<IZipper, Zipper>();
        ioc.RegisterType<ILoginService, LoginService>();
        ioc.RegisterType<IUserDataService, UserDataService>();
        ioc.RegisterType<IHierarchyService, HierarchyService>();
        ioc.RegisterType<IPenetrationService, PenetrationService>();
        ioc.RegisterType<IPenetrationValidationService, PenetrationValidationService>();
        ioc.RegisterType<IPenetrationAttributeService, PenetrationAttributeService>();
        ioc.RegisterType<IQrCodeService, QrCodeService>();
        ioc.RegisterType<IProductsService, ProductsService>();
        ioc.RegisterType<IBackupDataService, BackupDataService>();
        ioc.RegisterType<IAuditService, AuditService>();
        ioc.RegisterType<IDmcCodeService, DmcCodeService>();
        ioc.RegisterType<IPenetrationLabelGenerator, PenetrationLabelGenerator>();
        ioc.RegisterType<ISurveyService, SurveyService>();

        BLInitializer.Init();
        return ioc;
    }

    /// <summary>Every error the services queue, in order, as a screen subscribed to the queue sees them.</summary>
    public static List<ErrorState> Errors(this IMvxIoCProvider ioc)
    {
        var errors = new List<ErrorState>();
        ioc.Resolve<INotificationQueue>().ErrorOccurredEvent += (_, e) => errors.Add(e.Error);
        return errors;
    }
}
