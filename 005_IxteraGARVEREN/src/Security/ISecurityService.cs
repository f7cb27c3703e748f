using System.Collections.Generic;
using System.ServiceModel;
using Ixtera.GARVEREN.Wcf;

namespace Ixtera.GARVEREN.Security
{
    /// <summary>
    /// Service Contract that serves the service Security of the GARVEREN
    /// Implementation of the service in the web server is done partially
    /// </summary>
    [ServiceContract(Namespace = "Ixtera.GARVEREN.Security")]
    public interface ISecurityService
    {
        /// <summary>
        /// Changes a password of a user
        /// </summary>
        /// <param name="userName">The username</param>
        /// <param name="oldPassword">The current password</param>
        /// <param name="newPassword">The new password</param>
        /// <returns>An authentication response, with the result</returns>
        [OperationContract(), FaultContract(typeof(ServiceExceptionDetail))]
        AuthenticationResponse ChangePassword(string userName
                                            , string oldPassword
                                            , string newPassword);

        /// <summary>
        /// Gets a list of AccessRights for the currently logged in user
        /// </summary>
        /// <param name="userName">The username</param>
        /// <param name="password">The password of the user</param>
        /// <param name="application">The name of the application</param>
        /// <returns>list of AccessRight</returns>
        [OperationContract(), FaultContract(typeof(ServiceExceptionDetail))]
        List<AccessRight> GetAccessRights(string userName, string password, string application);

        /// <summary>
        /// Login to the PLT Coat environment
        /// </summary>
        /// <param name="userName">The username</param>
        /// <param name="password">The password of the user</param>
        /// <returns>An authenticationResponse with result and GARVERENToken</returns>
        [OperationContract(), FaultContract(typeof(ServiceExceptionDetail))]
        AuthenticationResponse Login(string userName, string password);
    }
}
