/*
 * Decides whether the installed app is below the minimal version the update provider reports, and
 * can queue a mandatory-update error for the user. It returns false when offline.
 * Connectivity-type failures (request, no connection, cancellation) are only logged at info level
 * and also give false. Any other exception is logged as an error, queues a general network error
 * and likewise gives false.
 */
using System;
using System.Threading.Tasks;
using CrossCutting;
using CrossCutting.Enums;
using CrossCutting.Exceptions;
using CrossCutting.Interfaces;
using MvvmCross.Logging;
using Networking.Exceptions;
using Networking.Interfaces;
using SyncMachine.Interfaces;

namespace SyncMachine.Services
{
    public class AppUpdateService : IAppUpdateService
    {

        private readonly IDeviceInfoService deviceInfoService;
        private readonly IAppUpdateProvider appUpdateProvider;
        private readonly INotificationQueue notificationQueue;
        private readonly IMvxLog log;
        private readonly IPlatformLinkService platformLinkService;
        private readonly IConnection connection;

        public AppUpdateService(IDeviceInfoService deviceInfoService, IAppUpdateProvider appUpdateProvider, 
            INotificationQueue notificationQueue, IMvxLog log, IPlatformLinkService platformLinkService, IConnection connection)
        {
            this.deviceInfoService = deviceInfoService;
            this.appUpdateProvider = appUpdateProvider;
            this.notificationQueue = notificationQueue;
            this.log = log;
            this.platformLinkService = platformLinkService;
            this.connection = connection;
        }

        public string StoreLink 
        {
            get { return platformLinkService.StoreLink; }
        }

        public async Task<bool> IsNeededToUpdate(bool needNotifyUser = true)
        {
            bool isNeedToUpdate = false;

            try
            {
                // Offline short-circuit: no provider call and no notification, so callers see the
                // same false as for an up-to-date app.
                if (!connection.IsOnline)
                {
                    return false;
                }

                var availableAppVersion = new Version((await appUpdateProvider.GetAppVersion().ConfigureAwait(false)).MinimalSupportedVersion);

                var currentAppVersion = new Version(deviceInfoService.AppVersion);

                // System.Version compares component by component, so minimal "2.10" against
                // current "2.9" is true. Minimal "2.1.0" against current "2.1" is also true,
                // because a missing build number counts as lower than 0.
                isNeedToUpdate = availableAppVersion > currentAppVersion;

                if (isNeedToUpdate && needNotifyUser)

                {
                    notificationQueue.SetError(ErrorState.MandatoryUpdate);
                }
            }
            catch (Exception ex) when (ex is RequestException || ex is NoConnectionException || ex is TaskCanceledException)
            {
                log.InfoException("AppUpdateService ", ex);
            }
            catch (Exception ex)
            {
                log.ErrorException("AppUpdateService ", ex);

                // Malformed version strings land here too, since the Version constructor throws on
                // them.
                notificationQueue.SetError(ErrorState.GeneralNetworkException);
            }

            return isNeedToUpdate;
        }
    }
}
