/*
 * Exposes one read-only string holding the app's store link.
 */
namespace CrossCutting.Interfaces
{
    public interface IPlatformLinkService
    {
        string StoreLink { get; }
    }
}
