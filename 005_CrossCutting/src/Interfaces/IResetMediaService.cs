/*
 * Exposes one call, ResetMedia, which returns a Plugin.Media IMedia instance.
 */
using Plugin.Media.Abstractions;

namespace CrossCutting.Interfaces
{
    public interface IResetMediaService
    {
        IMedia ResetMedia();
    }
}
