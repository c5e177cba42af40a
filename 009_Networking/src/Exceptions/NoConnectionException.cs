/*
 * Exception type carrying a message and the exception that caused it.
 */
using System;

namespace Networking.Exceptions
{
    public class NoConnectionException : Exception
    {
        /// <summary>
        /// Base constructor keeps the cause available as InnerException.
        /// </summary>
        public NoConnectionException(string message, Exception ex) : base(message, ex)
        {

        }
    }
}
