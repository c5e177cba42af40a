/*
 * Sends errors and events to App Center through the IMetrics interface, tagging every report with
 * the platform stored at setup. Setup must run first so App Center is started with Analytics and
 * Crashes. Each tracking call copies the caller's properties before adding its own keys, and the
 * async variants reuse the synchronous path.
 */
using Elteza.Metrics.Common;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Elteza.Metrics.AppCenter
{
    public class AppCenterMetrics : IMetrics
    {
        /// <summary>
        /// Stays All until Setup overwrites it, so reports sent before Setup are tagged "All".
        /// </summary>
        Platform platform = Platform.All;

        public AppCenterMetrics()
        {
        }

        public void Setup(Platform platform, string appSecret, Dictionary<string, string> properties = null)
        {
            this.platform = platform;
            Microsoft.AppCenter.AppCenter.Start(appSecret, typeof(Analytics), typeof(Crashes));
        }

        public string GetProviderName() => "AppCenter";

        public void TrackError(string description, Dictionary<string, string> properties = null, Exception exception = null)
        {
            // A copy is tagged, so the caller's dictionary stays as it was and can be reused.
            properties = properties == null ? new Dictionary<string, string>() : new Dictionary<string, string>(properties);
            // Fixed keys overwrite same-named caller entries: passing {"Platform":"x"} sends the
            // stored platform's name instead.
            properties["Platform"] = Enum.GetName(typeof(Platform), platform);
            properties["description"] = description;
            Crashes.TrackError(exception, properties);
        }

        public Task TrackErrorAsync(string description, Dictionary<string, string> properties = null, Exception exception = null)
        {
            // Runs synchronously on the caller's thread; the returned task is already complete.
            TrackError(description, properties, exception);
            return Task.CompletedTask;
        }

        public void TrackEvent(string eventName, Dictionary<string, string> properties = null)
        {
            // Same copy-then-tag step as TrackError, without a description entry.
            properties = properties == null ? new Dictionary<string, string>() : new Dictionary<string, string>(properties);
            properties["Platform"] = Enum.GetName(typeof(Platform), platform);
            Analytics.TrackEvent(eventName, properties);
        }

        public Task TrackEventAsync(string eventName, Dictionary<string, string> properties = null)
        {
            TrackEvent(eventName, properties);
            return Task.CompletedTask;
        }
    }
}
