/*
 * Exception that holds a LoginState, exposed read-only as LoginErrorState; it sets no message or
 * inner exception.
 */
using System;
using Networking.Enums;

namespace Networking.Exceptions
{
    public class LoginRequestException : Exception
    {
        public LoginRequestException(LoginState loginState)
        {
            LoginErrorState = loginState;
        }

        public LoginState LoginErrorState { get; }
    }
}
