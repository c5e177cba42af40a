// Stands in for Xamarin.Essentials' device side: app and device info of this machine, connectivity
// on, the main thread as the caller's thread, and a browser that only logs the address.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Every reading is fixed or taken from the running machine rather than a phone: Platform is
    /// always Android, Idiom is always Phone, Manufacturer is the OS platform's name, the display
    /// is always 1080 by 1920, energy saving is always off and the only profile is WiFi.
    /// Xamarin.Essentials reports the device's actual state for all of these.
    /// </summary>
    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        private readonly string name;

        private DevicePlatform(string name) => this.name = name;

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");

        public bool Equals(DevicePlatform other) => name == other.name;

        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);

        public override int GetHashCode() => name?.GetHashCode() ?? 0;

        public override string ToString() => name ?? string.Empty;

        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);

        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public readonly struct DeviceIdiom : IEquatable<DeviceIdiom>
    {
        private readonly string name;

        private DeviceIdiom(string name) => this.name = name;

        public static DeviceIdiom Phone { get; } = new DeviceIdiom("Phone");

        public static DeviceIdiom Tablet { get; } = new DeviceIdiom("Tablet");

        public bool Equals(DeviceIdiom other) => name == other.name;

        public override bool Equals(object obj) => obj is DeviceIdiom other && Equals(other);

        public override int GetHashCode() => name?.GetHashCode() ?? 0;

        public override string ToString() => name ?? string.Empty;

        public static bool operator ==(DeviceIdiom left, DeviceIdiom right) => left.Equals(right);

        public static bool operator !=(DeviceIdiom left, DeviceIdiom right) => !left.Equals(right);
    }

    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;

        public static DeviceIdiom Idiom => DeviceIdiom.Phone;

        public static string VersionString => Environment.OSVersion.Version.ToString();

        public static string Model => Environment.MachineName;

        public static string Manufacturer => Environment.OSVersion.Platform.ToString();
    }

    public static class AppInfo
    {
        private static AssemblyName App => (Assembly.GetEntryAssembly() ?? typeof(AppInfo).Assembly).GetName();

        /// <summary>
        /// This is a fixed name, where Xamarin.Essentials reads the app's label.
        /// </summary>
        public static string Name => "RentaNia";

        public static string VersionString => App.Version?.ToString(3) ?? "1.0.0";

        public static string BuildString => App.Version?.Revision.ToString() ?? "0";
    }

    public static class VersionTracking
    {
        private static readonly KeyValueFile Store = new KeyValueFile("versiontracking.json");
        private static bool? isFirstLaunchEver;

        /// <summary>
        /// True for the first run of the app on this data folder, for the whole of that run.
        /// </summary>
        public static bool IsFirstLaunchEver
        {
            get
            {
                if (isFirstLaunchEver == null)
                {
                    isFirstLaunchEver = Store.Get("VersionsLaunched") == null;
                    Store.Set("VersionsLaunched", AppInfo.VersionString);
                }

                return isFirstLaunchEver.Value;
            }
        }
    }

    public class DisplayInfo
    {
        public DisplayInfo(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; }

        public double Height { get; }
    }

    public static class DeviceDisplay
    {
        public static DisplayInfo MainDisplayInfo { get; } = new DisplayInfo(1080, 1920);
    }

    public enum EnergySaverStatus
    {
        Unknown,
        On,
        Off
    }

    public static class Battery
    {
        public static EnergySaverStatus EnergySaverStatus => EnergySaverStatus.Off;
    }

    public static class MainThread
    {
        /// <summary>
        /// Runs the action at once on the calling thread, even when that is not the UI thread,
        /// where Xamarin.Essentials would post it to the main thread.
        /// </summary>
        public static void BeginInvokeOnMainThread(Action action) => action();
    }

    public static class Browser
    {
        public static Task<bool> OpenAsync(string uri)
        {
            Trace.WriteLine($"Browser opens {uri}");
            return Task.FromResult(true);
        }
    }

    public enum ConnectionProfile
    {
        Unknown,
        Bluetooth,
        Cellular,
        Ethernet,
        WiFi
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(IEnumerable<ConnectionProfile> connectionProfiles) => ConnectionProfiles = connectionProfiles;

        public IEnumerable<ConnectionProfile> ConnectionProfiles { get; }
    }

    public static class Connectivity
    {
        public static IEnumerable<ConnectionProfile> ConnectionProfiles => new[] { ConnectionProfile.WiFi };

        /// <summary>
        /// Nothing raises this event in this stub, unlike Xamarin.Essentials, which raises it when
        /// connectivity changes.
        /// </summary>
        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;
    }
}
