/*
 * Handles login, password change, manual locking and idle auto-locking for a WPF application,
 * showing dialogs resolved from the service factory. InitializeApplicationLock stores the lock
 * configuration, overrides it with the user's saved settings and, when auto-lock is on, starts an
 * IdleTracker whose Idle callback is OnAutoLock. A lock pauses the tracker, may draw an overlay,
 * and shows the login dialog in unlock mode. If the user does not unlock, UI settings are saved
 * and the process exits with code 0. When UseSecurity is false, Login returns true without a
 * dialog and ChangePwd does nothing.
 */
using Microsoft.Win32;
using Ixtera.GARVEREN.Configuration;
using Ixtera.GARVEREN.Effects;
using Ixtera.GARVEREN.Localization;
using Ixtera.GARVEREN.Security;
using Ixtera.GARVEREN.ServiceLocation;
using Ixtera.GARVEREN.Settings;
using Ixtera.GARVEREN.WpfExtensions.Controls;
using System;
using System.Globalization;
using System.Windows;


namespace Ixtera.GARVEREN.WpfExtensions
{
    /// <summary>
    /// Control the application's locking feature.
    /// </summary>
    public class ApplicationController : IApplicationController
    {
        /// <summary>
        /// Filled in by the OK handler in Login; its Id is shown as the user name in the unlock
        /// dialogs.
        /// </summary>
        private readonly CurrentUser currentUser;
        /// <summary>
        /// Stays null unless auto-lock was enabled when InitializeApplicationLock ran, so the pause
        /// and resume helpers check for null.
        /// </summary>
        private IdleTracker idleTracker;
        /// <summary>
        /// Reset to false before each login dialog; set true only by the OK, cancel and
        /// close-parent handlers, so it stays false when the dialog is closed any other way.
        /// </summary>
        private bool isLoginDialogClosedByButtons;
        /// <summary>
        /// Null until InitializeApplicationLock runs; LockApplication and the idle helpers read it,
        /// so that method must be called first.
        /// </summary>
        private LockConfiguration lockConfiguration;
        private readonly IOverlayEffect overlayEffect;
        private readonly ICultureController cultureController;
        private readonly IServiceFactory serviceFactory;
        private readonly ISettingsManager settingsManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ApplicationController"/> class.
        /// </summary>
        /// <param name="serviceFactory">The service locator.</param>
        /// <param name="currentUser">The <see cref="CurrentUser"/>.</param>
        /// <param name="userLoginDialog">The user login dialog.</param>
        /// <param name="overlayEffect">The overlay effect.</param>
        public ApplicationController(IServiceFactory serviceFactory, CurrentUser currentUser, bool userLoginDialog, IOverlayEffect overlayEffect)
        {
            this.serviceFactory = serviceFactory;
            this.currentUser = currentUser;
            UseSecurity = userLoginDialog;
            this.overlayEffect = overlayEffect;
            // Optional service: Login uses the null-conditional call, so the UI culture is left
            // unchanged when none is registered.
            cultureController = serviceFactory.GetInstanceOrDefault<ICultureController>();
            settingsManager = this.serviceFactory.GetInstance<ISettingsManager>();
        }

        /// <summary>
        /// Gets a value indicating whether to use security (to be determined by the Composite setting UseSecurity="True/False")
        /// </summary>
        /// <value>
        ///   <c>true</c> if use security; otherwise, <c>false</c>.
        /// </value>
        private bool UseSecurity
        {
            get;
        }

        /// <summary>
        /// Occurs when the application is restarted.
        /// </summary>
        public event Action RestartingApplication;

        /// <summary>
        /// Change password.
        /// </summary>
        /// <param name="showHelp">The show help method.</param>
        public void ChangePwd(Action showHelp = null)
        {
            if (UseSecurity)
            {
                var dialog = serviceFactory.GetInstance<IChangePwdDialog>();
                var list = new ChangePwdDialogArgs();
                if (showHelp != null)
                {
                    list.ShowHelp = showHelp;
                }
                dialog.Show(list);
            }
        }

        /// <summary>
        /// Check user logging off.
        /// </summary>
        /// <param name="sessionEvent">The <see cref="SessionEndingCancelEventArgs"/> instance containing the event data.</param>
        public void HandleSessionEnding(SessionEndingCancelEventArgs sessionEvent)
        {
            // Saves UI settings into the current-user scope; the session event data is not
            // inspected.
            StoreUserSettings();
        }

        /// <summary>
        /// Check user logging off.
        /// </summary>
        /// <param name="sessionEvent">The <see cref="SessionSwitchReason"/> instance containing the event data.</param>
        public void HandleSessionSwitch(SessionSwitchReason sessionEvent)
        {
            // Every switch reason, such as lock or remote disconnect, saves the settings the same
            // way.
            StoreUserSettings();
        }

        /// <summary>
        /// Initialize application lock.
        /// </summary>
        /// <param name="lockConfiguration">The <see cref="LockConfiguration"/>.</param>
        public void InitializeApplicationLock(LockConfiguration lockConfiguration)
        {
            this.lockConfiguration = lockConfiguration;
            // Runs before the IsAutoLockEnabled check so a stored user preference can switch
            // auto-lock on or off and change its interval.
            RestoreAutoLockSettings();
            if (this.lockConfiguration.IsAutoLockEnabled)
            {
                idleTracker = new IdleTracker(this.lockConfiguration.AutoLockInterval);
                // IdleTracker starts its timer in its constructor, so tracking begins here without
                // a separate start call.
                idleTracker.Idle = OnAutoLock;
            }
        }

        /// <summary>
        /// Locks the application.
        /// </summary>
        /// <param name="showHelp">The show help method.</param>
        public void LockApplication(Action showHelp = null)
        {
            // The configuration decides whether the unlock dialog offers closing the application.
            InternalLockApplication(lockConfiguration.CanCloseApplicationWhileLocked, showHelp);
        }

        /// <summary>
        /// Interactive login with user account and password.
        /// </summary>
        /// <param name="showHelp">The show help method.</param>
        public bool Login(Action showHelp = null)
        {
            var success = true;
            if (UseSecurity)
            {
                var loginDialog = serviceFactory.GetInstance<ILoginDialog>();
                var list1 = new LoginDialogArgs();
                if (showHelp != null)
                {
                    list1.ShowHelp = showHelp;
                }
                // Reset before every show so a value left from an earlier login cannot mark this
                // dialog as closed by a button.
                isLoginDialogClosedByButtons = false;
                list1.OnOK += args =>
                    {
                        currentUser.Update(args.AuthenticationResponse, args.Password);
                        currentUser.AccessRights = args.AccessRights;
                        isLoginDialogClosedByButtons = true;
                        success = true;
                    };
                // A failed attempt clears success, but a later OK in the same dialog sets it back
                // to true.
                list1.OnLoginFailed += () => success = false;
                list1.OnCancel += () => success = false;
                list1.OnCloseParent += () => isLoginDialogClosedByButtons = true;
                // Cancel has two handlers: one clears success and this one marks the close as
                // deliberate.
                list1.OnCancel += () => isLoginDialogClosedByButtons = true;

                loginDialog.Show(list1);

                if (!isLoginDialogClosedByButtons)
                {
                    success = false; //"implicit close", e.g. clicking the X button in the upper right corner of the dialog
                }

                if (success)
                {
                    // The culture name comes from the authentication response stored by the OK
                    // handler above.
                    cultureController?.SetUICulture(new CultureInfo(currentUser.AuthenticationResponse.UserCulture));
                }
            }
            return success;
        }

        /// <summary>
        /// Restart the application.
        /// </summary>
        public void RestartApplication()
        {
            StoreUISettings();
            // Settings are stored first so they are already saved when subscribers restart the
            // application.
            if (RestartingApplication != null)
            {
                RestartingApplication();
            }
        }

        private void InternalLockApplication(bool canCancel, Action ShowHelp)
        {
            PauseIdleTracker();      // lock and login may take a while => pause to avoid calling more than once

            // Holds the overlay so it can be removed after the dialog returns, whatever the
            // security mode.
            IDisposable overlayElement = null;

            if (lockConfiguration.ShowOverlayEffect)
            {
                overlayElement = overlayEffect.Apply();
            }

            if (UseSecurity)
            {
                LockApplicationWithSecurity(canCancel, ShowHelp);
            }
            else
            {
                LockApplicationWithoutSecurity(canCancel, ShowHelp);
            }

            if (overlayElement != null)
            {
                overlayElement.Dispose();
            }

            ResumeIdleTracker();
        }

        private void LockApplicationWithoutSecurity(bool canCancel, Action ShowHelp = null)
        {
            var loginDialog = serviceFactory.GetInstance<ILoginDialog>();
            var list1 = new LoginDialogArgs();
            if (ShowHelp != null)
            {
                list1.ShowHelp = ShowHelp;
            }
            list1.UserName = currentUser.Id;
            // Unlock mode without credential checking; the outcome is read from IsLocked after the
            // dialog returns.
            list1.Responsibility = Controls.LoginDialog.LoginDialogResponsibility.UnlockNoScurity;
            list1.ShowCloseWhenLocked = canCancel;

            loginDialog.Show(list1);

            if (list1.IsLocked)
            {
                StoreUISettings();
                // Exit code 0 ends the process immediately, so the overlay and idle tracker are
                // not restored on this path.
                Environment.Exit(0);
            }
        }

        private void LockApplicationWithSecurity(bool canCancel, Action ShowHelp = null)
        {
            // Stays false on cancel or when the dialog is closed, which leads to the exit below.
            var unlockSuccessful = false;

            var loginDialog = serviceFactory.GetInstance<ILoginDialog>();
            var list1 = new LoginDialogArgs();
            if (ShowHelp != null)
            {
                list1.ShowHelp = ShowHelp;
            }
            list1.UserName = currentUser.Id;
            list1.Responsibility = Controls.LoginDialog.LoginDialogResponsibility.Unlock;
            list1.ShowCloseWhenLocked = canCancel;
            list1.OnOK += (args) =>
                {
                    // OK alone does not unlock; the authentication response must report a
                    // successful login.
                    unlockSuccessful = args.AuthenticationResponse.IsLoginSuccessful;
                };
            list1.OnLoginFailed += () => unlockSuccessful = false;
            loginDialog.Show(list1);

            if (!unlockSuccessful)
            {
                StoreUISettings();
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Called from the IdleTracker tick, which stops its timer before calling and restarts it
        /// after this returns, so no explicit pause is needed. Without security, auto-lock does
        /// nothing.
        /// </summary>
        private void OnAutoLock()
        {
            if (UseSecurity)
            {
                if (lockConfiguration.ShowOverlayEffect)
                {
                    // it makes no sense to paint an IdleOverlay over an uncontrolled view
                    using (overlayEffect.Apply())
                    {
                        // The using block removes the overlay once the unlock dialog returns.
                        LockApplicationWithSecurity(lockConfiguration.CanCloseApplicationWhileLocked, null);
                    }
                }
                else
                {
                    LockApplicationWithSecurity(lockConfiguration.CanCloseApplicationWhileLocked, null);
                }
            }
        }

        private void PauseIdleTracker()
        {
            if (lockConfiguration.IsAutoLockEnabled)
            {
                if (idleTracker != null)
                {
                    idleTracker.Pause();
                }
            }
        }

        private void RestoreAutoLockSettings()
        {
            // A null value means no preference was stored, so the configured value is kept.
            var value = settingsManager.ReadUserSetting<object>("UserSetting_ApplicationAutoLockingEnabled");
            if (value != null)
            {
                var enabled = false;
                // A failed parse leaves enabled false: "True" enables auto-lock, while "yes"
                // disables it.
                bool.TryParse(value.ToString(), out enabled);
                this.lockConfiguration.IsAutoLockEnabled = enabled;
            }
            if (this.lockConfiguration.IsAutoLockEnabled)
            {
                var readTimeSpan = this.settingsManager.ReadUserSetting<object>("UserSetting_ApplicationAutoLockingInterval");
                // Only a boxed TimeSpan replaces the interval; a value of any other type keeps the
                // configured one.
                if (readTimeSpan is TimeSpan)
                {
                    var timeSpanValue = (TimeSpan)readTimeSpan;
                    lockConfiguration.AutoLockInterval = timeSpanValue;
                }
            }
        }

        private void ResumeIdleTracker()
        {
            if (lockConfiguration.IsAutoLockEnabled)
            {
                if (idleTracker != null)
                {
                    idleTracker.Resume();
                }
            }
        }

        private void StoreUISettings()
        {
            // Saved unconditionally through SaveUserSetting, unlike StoreUserSettings, which uses
            // SaveSetting with the current-user scope.
            this.settingsManager.SaveUserSetting(UISettings.SettingsKey, UISettings.Settings);
        }

        private void StoreUserSettings()
        {
            // Nothing is written when there is no settings manager or no UI settings have been
            // collected.
            if (settingsManager != null && UISettings.Settings.Count > 0)
            {
                settingsManager.SaveSetting(SettingScope.CurrentUser, UISettings.SettingsKey, UISettings.Settings);
            }
        }
    }
}
