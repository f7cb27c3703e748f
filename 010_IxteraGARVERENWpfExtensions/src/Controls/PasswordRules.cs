namespace Ixtera.GARVEREN.WpfExtensions.Controls
{
    /// <summary>
    /// The password rules the login and change-password dialogs check before they ask the security service.
    /// </summary>
    public static class PasswordRules
    {
        /// <summary>
        /// A password is valid when no minimum length is asked for, or when it has at least that many characters
        /// besides leading and trailing blanks.
        /// </summary>
        /// <param name="pwd">The password.</param>
        /// <param name="minLength">The minimum length; 0 asks for none.</param>
        public static bool IsValid(string pwd, int minLength)
        {
            if (minLength == 0)
            {
                return true;
            }

            if (string.IsNullOrWhiteSpace(pwd))
            {
                return false;
            }

            return pwd.Trim().Length >= minLength;
        }

        /// <summary>
        /// A new password may replace the old one when it differs from it and its confirmation equals it.
        /// </summary>
        public static bool IsChangeConfirmed(string oldPassword, string newPassword, string newPasswordConfirmation)
        {
            return !newPassword.Equals(oldPassword) && newPassword.Equals(newPasswordConfirmation);
        }
    }
}
