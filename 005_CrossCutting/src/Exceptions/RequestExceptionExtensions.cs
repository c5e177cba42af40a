using System.Net;

namespace CrossCutting.Exceptions
{
    public static class RequestExceptionExtensions
    {
        /// <summary>
        /// True when the request failed on the way rather than by the server's decision: no
        /// answer at all, a timeout, or a gateway or server that is unavailable. Such a request
        /// may succeed later as it is; any other answer is the server refusing it.
        /// </summary>
        public static bool IsConnectionError(this RequestException exception)
        {
            switch (exception.StatusCode)
            {
                case 0:
                case HttpStatusCode.RequestTimeout:
                case HttpStatusCode.BadGateway:
                case HttpStatusCode.ServiceUnavailable:
                case HttpStatusCode.GatewayTimeout:
                    return true;
                default:
                    return false;
            }
        }
    }
}
