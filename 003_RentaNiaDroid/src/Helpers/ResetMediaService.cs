/*
 * Builds a new media plugin implementation, registers a lazy IMedia singleton factory that returns
 * it, and hands the same instance to the caller.
 */
using CrossCutting.Interfaces;
using MvvmCross;
using MvvmCross.IoC;
using Plugin.Media;
using Plugin.Media.Abstractions;

namespace RentaNia.Droid.Helpers
{
    public class ResetMediaService : IResetMediaService
    {
        public IMedia ResetMedia()
        {
            var media = new MediaImplementation();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IMedia>(() =>
            {
                return media;
            });
            return media;
        }
    }
}
