/*
 * Fetches the user's data and icon from the QuasadexDm service. Both requests use the source the
 * connection handler cancels when the device is online without internet, not the one cancelled
 * when offline. Both also go through the relogin-and-repeat path.
 */
using Networking.Authenticators;
using Networking.Interfaces;
using System.Net.Http;
using System.Threading.Tasks;
using CrossCutting.Interfaces;
using Models;
using Models.UserData;

namespace Networking.Providers
{
	public class UserDataProvider : QuasadexDmProvider, IUserDataProvider
	{
		public UserDataProvider(ILoginProvider loginProvider, IConnection connection)
			: base(loginProvider, connection)
		{
		}

		public Task<UserData> GetUserData()
		{
			return ExecuteHttpCall(() => QuasadexDmHttpProvider.GetUserData(cancellationTokenSourceWithoutOffline.Token),
				cancellationTokenSourceWithoutOffline.Token);
		}

        public Task<HttpContent> GetUserIcon()
        {
            return ExecuteHttpCall(() => QuasadexDmHttpProvider.GetUserIcon(cancellationTokenSourceWithoutOffline.Token), 
				cancellationTokenSourceWithoutOffline.Token);
        }
	}
}
