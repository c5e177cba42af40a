using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using BusinessLogic.Services;
using CrossCutting.Enums;
using CrossCutting.Events;
using CrossCutting.Interfaces;
using CrossCutting.Services;
using DataAccess.Database.Repositories;
using Models;
using Models.Synchronization.Commands;
using MvvmCross.IoC;
using RentaNia.Tests.BusinessLogic;
using RentaNia.Tests.Networking;
using SyncMachine.Interfaces;
using SyncMachine.Services;

namespace RentaNia.Tests.SyncMachine;

/// <summary>Android's ImageCompressor for a photo that needs no shrinking: a plain copy.</summary>
public class CopyImageCompressor : BaseImageCompressor, IImageCompressor
{
    public Task CompressAndCopyImageToStream(string sourceImagePath, FileStream targetImageStream) => CopyImageWithoutCompressing(sourceImagePath, targetImageStream);
}

/// <summary>Android's PlatformLinkService: where the store lists the app.</summary>
public class StorePage : IPlatformLinkService
{
    public string StoreLink => "https://store.example/rentania";
}

/// <summary>
/// The app's container (BusinessApp: Android's part, AppInitializer's, BLInitializer.Init) with
/// the sync services ViewModelsInitializer adds, logged in to the stand-in server.
/// </summary>
public static class SyncApp
{
    /// <summary>The container and every error the app queues from its start on.</summary>
    public static async Task<(IMvxIoCProvider, List<ErrorState>)> StartAsync(ServerFixture server)
    {
        var ioc = BusinessApp.Start();
        var errors = ioc.Errors();
        ioc.RegisterType<IImageCompressor, CopyImageCompressor>();
        ioc.RegisterType<IPlatformLinkService, StorePage>();
        ioc.LazyConstructAndRegisterSingleton<IDownloadImageService, DownloadImageService>();
        ioc.RegisterType<IAppUpdateService, AppUpdateService>();
        ioc.LazyConstructAndRegisterSingleton<IProjectsService, ProjectsService>();
        await server.LogInAsync();
        return (ioc, errors);
    }

    /// <summary>A fresh app that has downloaded the project, as the projects page does it.</summary>
    public static async Task<(IMvxIoCProvider, List<ErrorState>)> DownloadedAsync(ServerFixture server, long projectId)
    {
        var (ioc, errors) = await StartAsync(server);
        var project = (await ioc.Resolve<IProjectsService>().GetAssignedProjectsAsync()).Single(p => p.ProjectId == projectId);
        await ioc.RunAsync(projectId, SyncType.DownLoadZeroDelta, projects => projects.StartLoadAsync(project));
        return (ioc, errors);
    }

    /// <summary>Starts a sync and waits until the sync machine reports that command finished.</summary>
    public static async Task RunAsync(this IMvxIoCProvider ioc, long projectId, SyncType type, Func<IProjectsService, Task> start)
    {
        var projects = ioc.Resolve<IProjectsService>();
        var finished = new TaskCompletionSource();
        EventHandler<SyncEventArgs> onFinished = (_, e) =>
        {
            if (e.ProjectId == projectId && e.SyncType == type) finished.TrySetResult();
        };
        projects.SyncFinished += onFinished;
        await start(projects);
        await finished.Task.WaitAsync(TimeSpan.FromSeconds(60));
        projects.SyncFinished -= onFinished;
    }

    public static Task SyncAsync(this IMvxIoCProvider ioc, long projectId)
        => ioc.RunAsync(projectId, SyncType.Synchronize, projects => projects.SynchronizeProjectAsync(projectId));

    public static Task<List<T>> Local<T>(this IMvxIoCProvider ioc, Expression<Func<T, bool>> match) where T : BaseEntity, new()
        => ioc.Resolve<IRepository<T>>().GetAllAsync(match);

    /// <summary>The live records of a project as the server holds them.</summary>
    public static List<T> OnServer<T>(this ServerFixture server, long projectId) where T : VersionedEntity
    {
        lock (server.Server.Store.Gate)
            return server.Server.Store.Projects[projectId].Live<T>().ToList();
    }
}
