/*
 * Stand-in for the GARVEREN security (sign-in) server, which is not in the repo. It answers the WCF contract
 * Ixtera.GARVEREN.Security.ISecurityService (Login, GetAccessRights, ChangePassword) from the users it holds:
 * those of users.xml beside it (or of the file named on the command line). The client sends passwords encrypted
 * with PasswordCryptographer.EncryptStatic; the stand-in decrypts them and compares them with what it holds.
 * Run: Ixtera.SecurityService.StandIn.exe [users.xml] [address]; the default address is the one Powertools'
 * App.config names (http://localhost:18732/GARVEREN/SecurityService).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using Ixtera.GARVEREN.Cryptography;
using Ixtera.GARVEREN.Security;

namespace Ixtera.SecurityService.StandIn
{
    /// <summary>
    /// Signs users in and changes their passwords, from and into the users file.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class SecurityService : ISecurityService
    {
        private readonly string usersFile;
        private readonly XDocument document;

        public SecurityService(string usersFile)
        {
            this.usersFile = usersFile;
            this.document = XDocument.Load(usersFile);
        }

        public AuthenticationResponse Login(string userName, string password)
        {
            XElement user;
            return this.Authenticate(userName, password, true, out user);
        }

        public List<AccessRight> GetAccessRights(string userName, string password, string application)
        {
            XElement user;
            if (!this.Authenticate(userName, password, true, out user).IsLoginSuccessful)
            {
                return new List<AccessRight>();
            }

            return user.Elements("right")
                .Where(right => string.Equals((string)right.Attribute("application"), application, StringComparison.OrdinalIgnoreCase))
                .Select(right => new AccessRight { Value = (int)right.Attribute("value") })
                .ToList();
        }

        public AuthenticationResponse ChangePassword(string userName, string oldPassword, string newPassword)
        {
            XElement user;
            // An expired password may still be changed: that is how it is renewed.
            var response = this.Authenticate(userName, oldPassword, false, out user);
            if (!response.IsLoginSuccessful)
            {
                return response;
            }

            var users = this.document.Root;
            var oldPlain = PasswordCryptographer.DecryptStatic(oldPassword);
            var newPlain = PasswordCryptographer.DecryptStatic(newPassword) ?? string.Empty;
            var allowedChars = (string)users.Attribute("allowedChars");
            if ((bool?)user.Attribute("ldap") == true)
            {
                response.ChangingPwdRulesError = PasswordChangingErrorCodes.IsLdapUserViolation;
            }
            else if (newPlain == oldPlain)
            {
                response.ChangingPwdRulesError = PasswordChangingErrorCodes.CurrentPwdEqualNewPwd;
            }
            else if (newPlain.Length < ((int?)users.Attribute("minPasswordLength") ?? 0)
                     || newPlain.Length > ((int?)users.Attribute("maxPasswordLength") ?? int.MaxValue))
            {
                response.ChangingPwdRulesError = PasswordChangingErrorCodes.MinMaxLenPwdViolation;
            }
            else if (!string.IsNullOrEmpty(allowedChars) && newPlain.Any(c => allowedChars.IndexOf(c) < 0))
            {
                response.ChangingPwdRulesError = PasswordChangingErrorCodes.NoAvailableCharsViolation;
            }
            else
            {
                user.SetAttributeValue("password", newPlain);
                user.SetAttributeValue("passwordExpires", null);
                this.document.Save(this.usersFile);
                response.IsPwdChangedSuccessful = true;
            }

            return response;
        }

        /// <summary>
        /// Finds the user and checks the password and the account; the response tells the first reason to refuse.
        /// </summary>
        private AuthenticationResponse Authenticate(string userName, string encryptedPassword, bool refuseExpiredPassword, out XElement user)
        {
            var response = new AuthenticationResponse { UserId = userName, AuthenticationError = AuthenticationError.None };
            user = this.document.Root.Elements("user")
                .FirstOrDefault(candidate => string.Equals((string)candidate.Attribute("id"), userName?.Trim(), StringComparison.OrdinalIgnoreCase));

            if (user == null)
            {
                response.AuthenticationError = AuthenticationError.UserNameNotExist;
            }
            else if ((bool?)user.Attribute("locked") == true)
            {
                response.AuthenticationError = AuthenticationError.AccountLocked;
            }
            else if (IsPast(user.Attribute("accountExpires")))
            {
                response.AuthenticationError = AuthenticationError.AccountExpired;
            }
            else if (PasswordCryptographer.DecryptStatic(encryptedPassword) != (string)user.Attribute("password"))
            {
                response.AuthenticationError = AuthenticationError.PasswordNotCorrect;
            }
            else if (refuseExpiredPassword && IsPast(user.Attribute("passwordExpires")))
            {
                response.AuthenticationError = AuthenticationError.PasswordExpired;
            }
            else
            {
                response.IsLoginSuccessful = true;
                response.UserId = (string)user.Attribute("id");
                response.UserName = (string)user.Attribute("name");
                response.UserCulture = (string)user.Attribute("culture");
            }

            return response;
        }

        private static bool IsPast(XAttribute date)
        {
            return date != null && DateTime.Parse(date.Value, CultureInfo.InvariantCulture) < DateTime.Now;
        }
    }
}
