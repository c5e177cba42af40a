/*
 * Declares what a metrics provider must do. Setup gets the platform, the app secret and optional
 * shared properties. Events and errors are then tracked, each in a blocking and an awaitable form,
 * with optional string properties and, for errors, the exception.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Elteza.Metrics.Common
{
    /// <summary>
    /// A metrics provider: events and errors with their properties.
    /// </summary>
    public interface IMetrics
    {
        void Setup(Platform platform, string appSecret, Dictionary<string, string> properties = null);

        string GetProviderName();

        void TrackError(string description, Dictionary<string, string> properties = null, Exception exception = null);

        Task TrackErrorAsync(string description, Dictionary<string, string> properties = null, Exception exception = null);

        void TrackEvent(string eventName, Dictionary<string, string> properties = null);

        Task TrackEventAsync(string eventName, Dictionary<string, string> properties = null);
    }
}
