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
        /// Until Setup runs, events are tagged with Platform.All.
        /// </summary>
        Platform platform = Platform.All;

        public AppCenterMetrics()
        {
        }

        public void Setup(Platform platform, string appSecret, Dictionary<string, string> properties = null)
        {
            this.platform = platform;
            // Setup must run before tracking, since Analytics and Crashes report only after
            // AppCenter.Start.
            Microsoft.AppCenter.AppCenter.Start(appSecret, typeof(Analytics), typeof(Crashes));
        }

        public string GetProviderName() => "AppCenter";

        public void TrackError(string description, Dictionary<string, string> properties = null, Exception exception = null)
        {
            if (properties == null)
                properties = new Dictionary<string, string>();
            // Add throws ArgumentException if the caller's dictionary already has a "Platform" or
            // "description" key, and it writes into the caller's own dictionary, so reusing one
            // across calls fails on the second call.
            properties.Add("Platform", Enum.GetName(typeof(Platform), platform));
            properties.Add("description", description);
            Crashes.TrackError(exception, properties);
        }

        /// <summary>
        /// Runs synchronously and returns an already completed task; it exists only to satisfy the
        /// async member of IMetrics.
        /// </summary>
        public Task TrackErrorAsync(string description, Dictionary<string, string> properties = null, Exception exception = null)
        {
            TrackError(description, properties, exception);
            return Task.CompletedTask;
        }

        public void TrackEvent(string eventName, Dictionary<string, string> properties = null)
        {
            if (properties == null)
                properties = new Dictionary<string, string>();
            properties.Add("Platform", Enum.GetName(typeof(Platform), platform));
            Analytics.TrackEvent(eventName, properties);
        }

        public Task TrackEventAsync(string eventName, Dictionary<string, string> properties = null)
        {
            TrackEvent(eventName, properties);
            return Task.CompletedTask;
        }
    }
}
