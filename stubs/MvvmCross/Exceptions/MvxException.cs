// Stands in for MvvmCross.Exceptions: the framework's exception and the IoC's resolve failure.
using System;

namespace MvvmCross.Exceptions
{
    public class MvxException : Exception
    {
        public MvxException(string message) : base(message)
        {
        }

        /// <summary>
        /// MvvmCross's constructor takes the inner exception first.
        /// </summary>
        public MvxException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public class MvxIoCResolveException : MvxException
    {
        public MvxIoCResolveException(string message) : base(message)
        {
        }

        public MvxIoCResolveException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
