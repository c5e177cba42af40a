/*
 * Contract implemented by UserDataService: stored user fields, an async account download, a photo
 * default flag and a full wipe of user data.
 */
using System.Threading.Tasks;

namespace BusinessLogic.Interfaces
{
	public interface IUserDataService
	{
		string UserEmail { get; }

		string UserName { get; }

		string UserCountryCode { get; }

		string UserIconPath { get; }

		Task DownloadAccountInformation();

		bool IsTakePhotoByDefaultEnabled();

		void ClearAllUserData();
	}
}
