namespace Ixtera.GARVEREN.Security
{
    #region GARVEREN Security API

    #region Service Contracts
    /// <summary>
    /// Denotes the result of an authentication
    /// </summary>
    public enum AuthenticationError
    {
        /// <summary>
        /// No error occurred
        /// </summary>
        None,

        /// <summary>
        /// The password doesn't follow the password rules
        /// </summary>
        PasswordRules,

        /// <summary>
        /// The username doesn't exist
        /// </summary>
        UserNameNotExist,

        /// <summary>
        /// LDAP: The username and/or password don't exist
        /// </summary>
        LDAPUserOrPwdNotExist,

        /// <summary>
        /// The password is wrong
        /// </summary>
        PasswordNotCorrect,

        /// <summary>
        /// Password has expired
        /// </summary>
        PasswordExpired,

        /// <summary>
        /// The account has expired
        /// </summary>
        AccountExpired,

        /// <summary>
        /// The account is locked
        /// </summary>
        AccountLocked,

        /// <summary>
        /// The Current Windows user's Secure token does not match the one configured in
        /// the web.config of the service in the client.
        /// </summary>
        CheckSumNotCorrect,

        /// <summary>
        /// The user's data (full name or email) have been changed on the server by an administrator
        /// </summary>
        UserDataChangedManual
    }
    #endregion
    #endregion
}
