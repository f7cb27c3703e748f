/*
 * Holds the string codes naming why a password change was rejected, each code being its field's
 * text.
 */
using System.Security.Authentication;

namespace Ixtera.GARVEREN.Security
{
    public static class PasswordChangingErrorCodes
    {
        public static string CurrentPwdEqualNewPwd = "CurrentPwdEqualNewPwd";
        /// <summary>
        /// This code's text is "InvalidUserViolation", not the field name.
        /// </summary>
        public static string IsLdapUserViolation = "InvalidUserViolation";
        public static string MinMaxLenPwdViolation = "MinMaxLenPwdViolation";
        public static string NoAvailableCharsViolation = "NoAvailableCharsViolation";
    }
}
