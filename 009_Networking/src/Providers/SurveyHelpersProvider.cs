using Networking.Interfaces;
using Models.Survey;
using System.Threading.Tasks;
using CrossCutting.Interfaces;
using Refit;
using CrossCutting.Exceptions;
using Networking.Exceptions;
using Models;
using Networking.Authenticators;

namespace Networking.Providers
{
    public class SurveyHelpersProvider : QuasadexDmProvider, ISurveyHelpersProvider
	{
        public SurveyHelpersProvider(ILoginProvider loginProvider, IConnection connection)
            : base(loginProvider, connection)
        {
        }

		/// <summary>
		/// The token comes from the QuasadexDm host with session cookies, so a 401 here triggers a QuasadexDm
		/// re-login, not a survey token refresh.
		/// </summary>
		public Task<SurveyTokenResponse> GetAccessToken()
		{
		   return ExecuteHttpCall(async () => await QuasadexDmHttpProvider.GetSurveyAccessToken(cancellationTokenSource.Token));
		}	
	}
}
