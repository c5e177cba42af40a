/*
 * Groups shared services behind one interface, so a consumer takes a single dependency to reach
 * logging, navigation, user messages, notifications, permissions, device settings, connection
 * state, app updates and a browser.
 */
using CrossCutting.Interfaces;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using SyncMachine.Interfaces;

namespace BusinessLogic.Interfaces
{
	public interface ICommonServiceAgregator
	{
		IMvxLogProvider LogProvider { get; }

		IMvxNavigationService NavigationService { get; }

		IUserMessages UserMessages { get; }

		INotificationQueue NotificationQueue { get; }

		IDevicePermissions DevicePermissions { get; }

		IDeviceSettingsOpener DeviceSettingsOpener { get; }

		IConnection Connection { get; }

		IAppUpdateService AppUpdateService { get; }
		IBrowser Browser { get; }
	}
}
