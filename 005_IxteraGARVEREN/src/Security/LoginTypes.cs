namespace Ixtera.GARVEREN.Security
{
    #region GARVEREN Security API

    #region Service Contracts
    /// <summary>
    /// Denotes from which Authentication provider the login mechanism will authenticate the user.
    /// </summary>
    public enum LoginTypes
    {
        /// <summary>
        /// default login method, by Ixtera Security Framework
        /// </summary>
        Ixtera,
        /// <summary>
        /// LDAP login method, extend the account if not existing
        /// </summary>
        Ldap
    }
    #endregion
    #endregion
}
