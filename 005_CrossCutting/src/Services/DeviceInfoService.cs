/*
 * Exposes app and device facts from Xamarin.Essentials, plus a device id that is generated once
 * and stored in settings. Most members query the platform on each access, and FullDeviceInfo joins
 * several of them into one text block.
 */
using System;
using CrossCutting.Interfaces;
using Xamarin.Essentials;

namespace CrossCutting.Services
{
    public class DeviceInfoService : IDeviceInfoService
    {
        private readonly ISettingsStorageService settingsStorageService;

        public DeviceInfoService(ISettingsStorageService settingsStorageService)
        {
            this.settingsStorageService = settingsStorageService;
        }

        public string AppVersion => AppInfo.VersionString;

        public string AppBuildVersion => AppInfo.BuildString;

        public bool IsFirstApplicationLaunch => VersionTracking.IsFirstLaunchEver;

        public double ScreenRatio => GetSreenRatio();

        public double MinScreenRatio => 1.78;

        /// <summary>
        /// The ratio is compared strictly. A 1080x1920 display rounds to 1.78 and gives false,
        /// while 1080x2340 gives 2.17 and, on Android, true.
        /// </summary>
        public bool IsNecessaryChangeValueRegardingRatio => Platform == DevicePlatform.Android && ScreenRatio > MinScreenRatio;

        public string AppName => AppInfo.Name;

        public string Idiom => DeviceInfo.Idiom.ToString();

        public string PlatformVersion => DeviceInfo.VersionString;

        public string Model => DeviceInfo.Model;

        public string Manufacture => DeviceInfo.Manufacturer;

        public string DeviceId => GetOrGenerateDeviceId();

        /// <summary>
        /// Starts with blank lines and a separator, so it can be appended below other text;
        /// EmailService uses it as the logs email body.
        /// </summary>
        public string FullDeviceInfo =>
            $"\n\n\n__________________________________\nApp Name: {AppName}\n" +
            $"App Version: {AppVersion}\n" +
            $"Build Number: {AppBuildVersion}\n" +
            $"OS Version: {Platform} {PlatformVersion}\n" +
            $"Device: {Model} {Manufacture} {Idiom}\n";

        public DevicePlatform Platform => DeviceInfo.Platform;

        public EnergySaverStatus EnergySaverStatus => Battery.EnergySaverStatus;

        /// <summary>
        /// The first read stores a new GUID, and later reads return the stored value. A new id
        /// appears only if the stored setting is null or empty again.
        /// </summary>
        private string GetOrGenerateDeviceId()
        {
            if (string.IsNullOrEmpty(settingsStorageService.DeviceId))
            {
                settingsStorageService.DeviceId = Guid.NewGuid().ToString();
            }

            return settingsStorageService.DeviceId;
        }

        private double GetSreenRatio()
        {
            var info = DeviceDisplay.MainDisplayInfo;
            var width = info.Width;
            // Height is divided by width and rounded to two decimals, so portrait displays give
            // values above 1.
            var ratio = Math.Round(info.Height / width, 2);
            return ratio;
        }
    }
}
