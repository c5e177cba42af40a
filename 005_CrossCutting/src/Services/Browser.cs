/*
 * Opens a URL in the system browser on the main thread. Any failure becomes an error notification,
 * a log entry and a tracked metric instead of an exception.
 */
using System;
using MvvmCross.Logging;
using CrossCutting.Enums;
using Xamarin.Essentials;
using Elteza.Metrics.Common;
using CrossCutting.Interfaces;

namespace CrossCutting.Services
{
    public class Browser : IBrowser
    {
        private readonly IMvxLog logger;
        private readonly INotificationQueue notificationQueue;
        private readonly IMetrics metrics;

        public Browser(IMvxLog logger, INotificationQueue notificationQueue, IMetrics metrics)
        {
            this.logger = logger;
            this.notificationQueue = notificationQueue;
            this.metrics = metrics;
        }

        /// <summary>
        /// Returns as soon as the work is queued, so the caller gets no result and learns of
        /// failures only through the notification queue.
        /// </summary>
        public void Open(string url)
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    // The lambda runs as an async void delegate, so an exception escaping it could
                    // not reach Open's caller; every exception is handled inside.
                    await Xamarin.Essentials.Browser.OpenAsync(url).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    notificationQueue.SetError(ErrorState.UnknownException);
                    logger.ErrorException($"{nameof(Browser)} There is no browser to open url {url}", ex);
                    metrics.TrackError("Failed open url", exception: ex);
                }
            });
        }
    }
}
