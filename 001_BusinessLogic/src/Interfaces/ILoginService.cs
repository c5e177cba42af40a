/*
 * Declares the login lifecycle: async login and user download from email and password, logout,
 * email checks, login state, and clearing secure user data.
 */
using System.Threading.Tasks;

namespace BusinessLogic.Interfaces
{
	public interface ILoginService
	{
		Task<bool> Login(string userEmail, string userPassword);

		Task<bool> DownloadAndSaveUserInformation(string userEmail, string userPassword);

		void Logout();

		bool ValidateEmail(string email);

		bool IsUserLogedIn();

		bool IsEmailExist(string email);

		void ClearUserSecureData();
	}
}
