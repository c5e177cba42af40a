/*
 * Wraps HTTP call failures in one exception type that exposes the status code and, when built from
 * a Refit ApiException, the request URL and response body.
 */
using System;
using System.Net;
using Refit;

namespace CrossCutting.Exceptions
{
    public class RequestException : Exception
    {
        /// <summary>
        /// Leaves StatusCode at its default numeric value 0 and leaves RequestUrl and ErrorContent
        /// null.
        /// </summary>
        public RequestException()
        {
        }

        /// <summary>
        /// Copies the status, URI and content from the ApiException, which must not be null and
        /// must have a non-null Uri.
        /// </summary>
        public RequestException(ApiException apiException)
            : base(apiException.Message, apiException)
        {
            StatusCode = apiException.StatusCode;
            RequestUrl = apiException.Uri.OriginalString;
            ErrorContent = apiException.Content;
        }

        /// <summary>
        /// For failures that have no ApiException; RequestUrl and ErrorContent stay null here.
        /// </summary>
        public RequestException(Exception exception, HttpStatusCode statusCode)
            : base(exception.Message, exception)
        {
            StatusCode = statusCode;
        }

        /// <summary>
        /// StatusCode and ErrorContent are virtual, so a subclass can return its own values instead
        /// of the stored ones.
        /// </summary>
        public virtual HttpStatusCode StatusCode { get; }

        public string RequestUrl { get; }

        public virtual string ErrorContent { get; }
    }
}
