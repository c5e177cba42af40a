using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using CrossCutting;
using CrossCutting.Exceptions;
using CrossCutting.Interfaces;
using Models;
using Networking.Exceptions;
using Refit;

namespace Networking.Providers
{
    public abstract class CommonRecallProvider : CommonProvider
    {
        protected abstract Task<TResult> ReloginIfUnauthorizedAndRepeatRequest<TResult>(ApiException apiException, Func<Task<TResult>> destinationRequest);

        protected CommonRecallProvider(IConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// On ApiException the same delegate goes to the subclass retry policy, so it may run twice
        /// and must build its request fresh each time. A failed connection becomes
        /// NoConnectionException; other exceptions propagate unchanged.
        /// </summary>
        protected async Task<TResult> ExecuteHttpCall<TResult>(Func<Task<TResult>> destinationRequest, CancellationToken? token = null)
        {
            try
            {
                return await destinationRequest.Invoke().ConfigureAwait(false);
            }
            catch (ApiException exception)
            {
                return await ReloginIfUnauthorizedAndRepeatRequest(exception, destinationRequest)
                    .ConfigureAwait(false);
            }
            catch (Exception exception) when (exception is WebException
                                             || exception is HttpRequestException)
            {
                throw new NoConnectionException(exception.Message, exception);
            }
        }
    }
}
