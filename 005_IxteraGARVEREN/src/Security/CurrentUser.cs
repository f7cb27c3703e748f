/*
 * The user logged in to this application: the security service's answer, the password given and
 * the user's access rights. One instance is exported by the bootstrapper and updated on login.
 */
using System.Collections.Generic;

namespace Ixtera.GARVEREN.Security
{
    public class CurrentUser
    {
        private string password;

        public CurrentUser(AuthenticationResponse authenticationResponse, string password)
        {
            this.Update(authenticationResponse, password);
        }

        public AuthenticationResponse AuthenticationResponse { get; private set; }

        /// <summary>
        /// The id the user logged in with.
        /// </summary>
        public string Id
        {
            get { return this.AuthenticationResponse?.UserId; }
        }

        /// <summary>
        /// The password the user logged in with (ApplicationController keeps it when a login dialog answers).
        /// </summary>
        public string Password
        {
            get { return this.password; }
        }

        public List<AccessRight> AccessRights { get; set; }

        public void Update(AuthenticationResponse authenticationResponse, string password)
        {
            this.AuthenticationResponse = authenticationResponse;
            this.password = password;
        }
    }
}
