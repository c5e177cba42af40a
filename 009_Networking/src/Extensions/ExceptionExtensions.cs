using System;
using System.Linq;

namespace Networking.Extensions
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// Matched with Contains by the message checks below, which is ordinal and case-sensitive.
        /// </summary>
        public const string RemotePrematurelyClosedConnectionText = "Remote prematurely closed connection.";

        /// <summary>
        ///     Checks the inner exception on the <see cref="AggregateException" />.
        /// </summary>
        /// <typeparam name="T">Of type exception.</typeparam>
        /// <param name="ex">The exception.</param>
        /// <returns>Whether it contains an exception of the type passed.</returns>
        public static bool ContainInnerException<T>(this AggregateException ex)
        {
            return ex.InnerExceptions.Any(CheckInnerException<T>);
        }

        /// <summary>
        ///     Checks the inner exception message on the <see cref="AggregateException" />.
        /// </summary>
        /// <typeparam name="T">Of type exception.</typeparam>
        /// <param name="ex">The exception.</param>
        /// <param name="message">The message to be asserted.</param>
        /// <returns>Whether it contains an exception of the type passed.</returns>
        public static bool ContainInnerExceptionWithMessage<T>(this AggregateException ex, string message)
        {
            return ex.InnerExceptions.Any(x => CheckInnerExceptionWithMessage<T>(x, message));
        }

        /// <summary>
        ///     Checks the inner exception message on the <see cref="Exception" />.
        /// </summary>
        /// <typeparam name="T">Of type exception.</typeparam>
        /// <param name="ex">The exception.</param>
        /// <param name="message">The message to be asserted.</param>
        /// <returns>Whether it contains an exception of the type passed.</returns>
        public static bool CheckInnerExceptionWithMessage<T>(this Exception ex, string message)
        {
            // Looks only at the exception and its direct inner exception, so a match two levels
            // down is missed. A null inner exception just yields false.
            return CheckExceptionMessage<T>(ex, message) || CheckExceptionMessage<T>(ex.InnerException, message);
        }

        /// <summary>
        ///     Checks the inner exception on the <see cref="Exception" />.
        /// </summary>
        /// <typeparam name="T">Of type exception.</typeparam>
        /// <param name="ex">The exception.</param>
        /// <returns>Whether it contains an exception of the type passed.</returns>
        public static bool CheckInnerException<T>(this Exception ex)
        {
            // Checks one level deep only. ex must not be null, because ex.InnerException is read
            // whenever ex is not T.
            return ex is T || ex.InnerException is T;
        }

        private static bool CheckExceptionMessage<T>(Exception ex, string message)
        {
            // A null ex is handled, because the type test fails first. A null message throws
            // ArgumentNullException from Contains.
            return ex is T && ex.Message.Contains(message);
        }
    }
}
