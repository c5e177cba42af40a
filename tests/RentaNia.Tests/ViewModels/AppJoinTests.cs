/*
 * Builds the full view-model container through ViewModelApp.Start and checks, by reflection over
 * the ViewModels assembly, that every concrete CommonViewModel can be constructed and every
 * interface the container resolves yields an instance of it.
 */
using System.Linq;
using RentaNia.Tests.Networking;
using ViewModels;
using Xunit;

namespace RentaNia.Tests.ViewModels;

/// <summary>What ViewModelsInitializer and BLInitializer register is enough to build every screen.</summary>
[Collection(ServerCollection.Name)]
public class AppJoinTests
{
    [Fact]
    public void EveryScreenAndEveryRegisteredSubViewModelBuildsFromTheContainer()
    {
        var app = ViewModelApp.Start();
        var types = typeof(ViewModelsInitializer).Assembly.GetTypes();

        var screens = types.Where(t => !t.IsAbstract && typeof(CommonViewModel).IsAssignableFrom(t)).ToList();
        // The lower bound keeps the test from passing when reflection finds nothing.
        Assert.True(screens.Count >= 20);
        Assert.All(screens, screen => Assert.IsType(screen, app.Ioc.IoCConstruct(screen)));

        var registered = types.Where(t => t.IsInterface && app.Ioc.CanResolve(t)).ToList();
        Assert.True(registered.Count >= 20);
        Assert.All(registered, contract => Assert.IsAssignableFrom(contract, app.Ioc.Resolve(contract)));
    }
}
