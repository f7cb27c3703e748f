/*
 * Contract for logging in, locking, changing the password, restarting, and reacting to Windows
 * session events. Login, LockApplication and ChangePwd take an optional help callback and default
 * to null.
 */
namespace Ixtera.GARVEREN.Interfaces
{
    using Microsoft.Win32;
    using System;
    using System.Windows;

    /// <summary>
    /// Interface for controller that is managing the login/logout process of an application.
    /// </summary>
    public interface IApplicationController
    {
        #region METHODS

        /// <summary>
        /// The optional ShowHelp callback defaults to null.
        /// </summary>
        void ChangePwd(System.Action ShowHelp = null);

        /// <summary>
        /// Attempts to login if the user is not already logged in.
        /// </summary>
        /// <returns> TRUE - if the user is logged in, FALSE - otherwise</returns>
        bool Login(Action ShowHelp = null);

        /// <summary>
        /// Locks the application to show no more screens or to allow no more access to the underlying application.
        /// </summary>
        void LockApplication(System.Action ShowHelp = null);

        /// <summary>
        /// Attempts to restart the application from anywhere within it
        /// You should subscribe to the RestartingApplication action to handle anything 
        /// which is needed to properly shutdown the application  at the module level
        /// </summary>
        void RestartApplication();

        /// <summary>
        /// Subscribers are notified by RestartApplication so they can shut down their own parts.
        /// </summary>
        event Action RestartingApplication;

        /// <summary>
        /// Handles the Windows session switch and locks the user if needed.
        /// </summary>
        /// <param name="sessionEvent">The session event.</param>
        void HandleSessionSwitch(SessionSwitchReason sessionEvent);

        /// <summary>
        /// Receives the WPF session-ending arguments, which support cancelling the session end.
        /// </summary>
        void HandleSessionEnding(SessionEndingCancelEventArgs sessionEvent);

        #endregion METHODS
    }
}
