/*
 * Keeps the user's profile in settings and local storage: it downloads the name, country and
 * product lines, then the account icon, and resets everything to fixed defaults on clear.
 * IsStructural ties these together: DownloadUserData derives it from the product lines,
 * ClearAllUserData sets it to true, and IsTakePhotoByDefaultEnabled reads it.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using CrossCutting.Enums;
using CrossCutting.Interfaces;
using DataAccess.Interfaces;
using Models.Enums;
using Models.UserData;
using MvvmCross.Logging;
using Networking.Interfaces;
using SyncMachine.Interfaces;

namespace BusinessLogic.Services
{
	public class UserDataService : IUserDataService
	{
		private readonly IUserDataProvider userDataProvider;
		private readonly ISettingsStorageService settingsStorageService;
		private readonly IDeleteService deleteService;
		private readonly ILocalStorageProvider localStorageProvider;
		private readonly IConnection connection;
		private readonly IMvxLog log;
		private readonly INotificationQueue notificationQueue;

		public UserDataService(
			IUserDataProvider userDataProvider,
			INotificationQueue notificationQueue,
			ISettingsStorageService settingsStorageService,
			IDeleteService deleteService,
			ILocalStorageProvider localStorageProvider,
			IConnection connection,
			IMvxLog log)
		{
			this.userDataProvider = userDataProvider;
			this.settingsStorageService = settingsStorageService;
			this.deleteService = deleteService;
			this.localStorageProvider = localStorageProvider;
			this.connection = connection;
			this.log = log;
			this.notificationQueue = notificationQueue;
		}

		public string UserEmail => settingsStorageService.UserEmail;

		public string UserName => settingsStorageService.UserName;

		public string UserCountryCode => settingsStorageService.UserCountryCode;

		public string UserIconPath => localStorageProvider.UserIconPath;

		public async Task DownloadAccountInformation()
		{
			// Runs in sequence with no catch, so a user data failure reaches the caller and the
			// icon is not fetched.
			await DownloadUserData().ConfigureAwait(false);
			await DownloadUserIcon().ConfigureAwait(false);
		}

		/// <summary>
		/// True only when IsStructural is false and taking a photo when adding an item is enabled;
		/// after ClearAllUserData it stays false until a download sets IsStructural to false.
		/// </summary>
		public bool IsTakePhotoByDefaultEnabled()
		{
			// For structural default behaviour is not to take photo.
			return settingsStorageService.IsStructural == false && settingsStorageService.IsTakePhotoByAddingItemEnabled;
		}

		private async Task DownloadUserData()
		{
			UserData userData = await userDataProvider.GetUserData().ConfigureAwait(false);
			// A null result leaves the saved name, country and structural flag as they were.
			if (userData != null)
			{
				settingsStorageService.SaveUserData(userData.Name, userData.CountryCode);
				// Null ProductLines counts as not structural; for example, lines without
				// Structural give false, so the photo default then follows the stored setting.
				settingsStorageService.IsStructural = userData.ProductLines != null && userData.ProductLines.Contains(ProductLineEnum.Structural);
			}
		}

		private async Task DownloadUserIcon()
		{
			// The response and its body stream are both disposed once the icon has been saved or
			// deleted.
			using (var iconResponse = await userDataProvider.GetUserIcon().ConfigureAwait(false))
			{
				// In case null then account picture is hidden. Delete the file.
				if (iconResponse.Headers.ContentType != null)
				{
					using (Stream iconStream = await iconResponse.ReadAsStreamAsync().ConfigureAwait(false))
					{
						await localStorageProvider.SaveUserIconAsync(iconStream).ConfigureAwait(false);
					}
				}
				else
				{
					localStorageProvider.DeleteUserIcon();
				}
			}
		}

		public void ClearAllUserData()
		{
			try
			{
				// Deletion runs first inside the single try; if it throws, neither the icon nor
				// any setting is reset, and an InvalidCredentials error is queued.
				deleteService.DeleteFilesAndDatabase();
				localStorageProvider.DeleteUserIcon();

				// Resets to fixed values: empty name, country and credentials, offline mode off,
				// take-photo and structural on, flashlight and rotation lock off, camera flash on.
				settingsStorageService.SaveUserData(string.Empty, string.Empty);
				connection.IsOfflineMode = false;
				settingsStorageService.IsTakePhotoByAddingItemEnabled = true;
				settingsStorageService.IsStructural = true;
				settingsStorageService.SaveUserCredentials(string.Empty, string.Empty);
				settingsStorageService.IsFlashLightEnabled = false;
				settingsStorageService.IsRotationLocked = false;
				settingsStorageService.IsCameraFlashEnabled = true;
			}
			catch (Exception e)
			{
				log.ErrorException($"{nameof(UserDataService)} Data erasing failed", e);
				notificationQueue.SetError(ErrorState.InvalidCredentials);
			}
		}
	}
}
