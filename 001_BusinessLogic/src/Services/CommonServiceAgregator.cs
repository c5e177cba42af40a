/*
 * Bundles nine commonly needed services into one object, so that a consumer can take a single
 * constructor dependency in place of nine. It only holds references: each property is read-only
 * and is assigned once in the constructor from what the container resolves.
 */
using BusinessLogic.Interfaces;
using CrossCutting.Interfaces;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using SyncMachine.Interfaces;

namespace BusinessLogic.Services
{
    public class CommonServiceAgregator : ICommonServiceAgregator
    {
        /// <summary>
        /// No argument is checked, so a null argument is stored as is and shows up only when a
        /// consumer uses that property.
        /// </summary>
        public CommonServiceAgregator(
            IMvxLogProvider logProvider,
            IMvxNavigationService navigationService,
            IUserMessages userMessages,
            INotificationQueue notificationQueue,
            IDevicePermissions devicePermissions,
            IDeviceSettingsOpener deviceSettingsOpener,
            IConnection connection,
            IAppUpdateService appUpdateService,
            IBrowser browser)
        {
            LogProvider = logProvider;
            NavigationService = navigationService;
            UserMessages = userMessages;
            NotificationQueue = notificationQueue;
            DevicePermissions = devicePermissions;
            DeviceSettingsOpener = deviceSettingsOpener;
            Connection = connection;
            AppUpdateService = appUpdateService;
            Browser = browser;
        }

        public IMvxLogProvider LogProvider { get; }

        public IMvxNavigationService NavigationService { get; }

        public IUserMessages UserMessages { get; }

        public INotificationQueue NotificationQueue { get; }

        public IDevicePermissions DevicePermissions { get; }

        public IDeviceSettingsOpener DeviceSettingsOpener { get; }

        public IConnection Connection { get; }

        public IAppUpdateService AppUpdateService { get; }

        public IBrowser Browser { get; }
    }
}
