using System;
using Microsoft.Win32;
using System.Windows;

namespace Ixtera.GARVEREN.WpfExtensions
{
    /// <summary>
    /// Interface for the application controller. 
    /// </summary>
    public interface IApplicationController
    {
        /// <summary>
        /// Fires if the application is restarting.
        /// </summary>
        event System.Action RestartingApplication;

        /// <summary>
        /// Starts the password change of the current user.
        /// </summary>
        /// <param name="ShowHelp">The method which can be invoked to get help.</param>
        void ChangePwd(System.Action ShowHelp = null);

        /// <summary>
        /// handle the event of windows sessions ending
        /// </summary>
        /// <param name="sessionEvent">the session event argument</param>
        void HandleSessionEnding(SessionEndingCancelEventArgs sessionEvent);

        /// <summary>
        /// handle the event of system session switch
        /// </summary>
        /// <param name="sessionEvent">the session event argument</param>
        void HandleSessionSwitch(SessionSwitchReason sessionEvent);

        /// <summary>
        /// This method can be used to lock the application if Idle timeout occurs.
        /// </summary>
        /// <param name="ShowHelp">The method which can be invoked to get help.</param>
        void LockApplication(System.Action ShowHelp = null);

        /// <summary>
        /// Method to kick off login.
        /// </summary>
        /// <param name="ShowHelp">The method which can be invoked to get help.</param>
        /// <returns>The success flag.</returns>
        bool Login(System.Action ShowHelp = null);

        /// <summary>
        /// Restarts the application.
        /// </summary>
        void RestartApplication();
    }
}
