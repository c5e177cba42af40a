/*
 * Extension method that maps each listed LoginState to a CrossCutting ErrorState. Most cases map
 * to the value of the same name, while UnknownCode and GeneralException both map to
 * GeneralNetworkException.
 */
using System;
using CrossCutting.Enums;
using Networking.Enums;

namespace Networking.Extensions
{
    public static class ConverterLoginState
    {
        public static ErrorState ConvertToErrorState(this LoginState loginState)
        {
            switch (loginState)
            {
                case LoginState.UnknownCode:
                    return ErrorState.GeneralNetworkException;
                case LoginState.CompanyExpired:
                    return ErrorState.CompanyExpired;
                case LoginState.InactiveCompany:
                    return ErrorState.InactiveCompany;
                case LoginState.InvalidCredentials:
                    return ErrorState.InvalidCredentials;
                case LoginState.AccountLocked:
                    return ErrorState.AccountLocked;
                case LoginState.GeneralException:
                    return ErrorState.GeneralNetworkException;
                default:
                    // Any value not listed above, including an integer cast to LoginState, throws
                    // InvalidCastException instead of falling back to a general error.
                    throw new InvalidCastException();
            }
        }
    }
}
