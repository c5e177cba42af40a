namespace Networking.Enums
{
    /// <summary>
    /// All the describe possibilities the login could be
    /// </summary>
    public enum LoginState
    {
        /// <summary>
        /// Negative sentinel, separate from the positive codes below.
        /// </summary>
        UnknownCode = -1,
        Success = 0,
        CompanyExpired = 9999,
        InactiveCompany = 20004,
        InvalidCredentials = 20005,
        AccountLocked = 20011,
        GeneralException = 40000
    }
}
