/*
 * Read-only device and app facts: names, versions, model and maker, idiom, device id, a
 * first-launch flag and screen-ratio values. Platform and EnergySaverStatus use Xamarin.Essentials
 * types, so implementations depend on that library.
 */
using Xamarin.Essentials;

namespace CrossCutting.Interfaces
{
    public interface IDeviceInfoService
    {
        string AppName { get; }

        string AppVersion { get; }

        string AppBuildVersion { get; }

        string Idiom { get; }

        string DeviceId { get; }

        string PlatformVersion { get; }

        string Model { get; }

        string Manufacture { get; }

        bool IsFirstApplicationLaunch { get; }

        double ScreenRatio { get; }

        double MinScreenRatio { get; }

        bool IsNecessaryChangeValueRegardingRatio { get; }

        string FullDeviceInfo { get; }

        DevicePlatform Platform { get; }

        EnergySaverStatus EnergySaverStatus { get; }
    }
}
