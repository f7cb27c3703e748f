/*
 * The security service's answer to a login or a password change.
 */
using System.Runtime.Serialization;

namespace Ixtera.GARVEREN.Security
{
    [DataContract(Namespace = "Ixtera.GARVEREN.Security")]
    public class AuthenticationResponse
    {
        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string UserCulture { get; set; }

        [DataMember]
        public bool IsLoginSuccessful { get; set; }

        [DataMember]
        public bool IsPwdChangedSuccessful { get; set; }

        [DataMember]
        public AuthenticationError AuthenticationError { get; set; }

        /// <summary>
        /// One of the <see cref="PasswordChangingErrorCodes"/> when a new password breaks a rule.
        /// </summary>
        [DataMember]
        public string ChangingPwdRulesError { get; set; }

        [DataMember]
        public string ErrorText { get; set; }
    }

    /// <summary>
    /// A user's right on one part of an application; the thresholds are in AccessRightExtensions.
    /// </summary>
    [DataContract(Namespace = "Ixtera.GARVEREN.Security")]
    public class AccessRight
    {
        [DataMember]
        public int Value { get; set; }
    }

    /// <summary>
    /// The electronic signature a user gives for a change (user, password, reason and comment).
    /// </summary>
    [DataContract(Namespace = "Ixtera.GARVEREN.Security")]
    public class SecurityToken
    {
        [DataMember]
        public string ESUserId { get; set; }

        [DataMember]
        public string ESUserPassword { get; set; }

        [DataMember]
        public string ESReason { get; set; }

        [DataMember]
        public string ESComment { get; set; }
    }
}
