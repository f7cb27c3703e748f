namespace Ixtera.GARVEREN.Validation
{
    /// <summary>
    /// Denotes the type of the validation error
    /// </summary>
    public enum ValidationErrorType
    {
        /// <summary>
        /// The user that ran the last Authenticate request has no access to the client module or to the device
        /// </summary>
        UserAccessDenied,

        /// <summary>
        /// The user has cancelled the last Authenticate request
        /// </summary>
        ESDialogCancelled,

        /// <summary>
        /// No electronic signature has been supplied for the last Authenticate request
        /// </summary>
        ESDataMissing,

        /// <summary>
        /// The user supplied via electronic signature has no access to the client module or to the device
        /// </summary>
        ESUserAccessDenied,

        /// <summary>
        /// An entity model validation
        /// </summary>
        Entity,

        /// <summary>
        /// The user possesses insufficient rights to perform an action
        /// </summary>
        ESInsufficientRights
    }
}
