// Stands in for Microsoft.AppCenter: Start, analytics events and crash reports, written to the log.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        /// <summary>
        /// Ignores appSecret and only traces the service names, whereas the real SDK starts those
        /// services.
        /// </summary>
        public static void Start(string appSecret, params Type[] services)
            => Trace.WriteLine($"AppCenter started with {string.Join(", ", services.Select(s => s.Name))}");

        internal static string Format(IDictionary<string, string> properties)
            => properties == null ? string.Empty : string.Join(", ", properties.Select(p => $"{p.Key}={p.Value}"));
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
            => Trace.WriteLine($"AppCenter event: {name} {AppCenter.Format(properties)}");
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
            => Trace.WriteLine($"AppCenter error: {exception?.GetType().Name} {exception?.Message} {AppCenter.Format(properties)}");
    }
}
