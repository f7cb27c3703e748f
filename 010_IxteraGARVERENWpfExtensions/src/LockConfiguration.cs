using System;

namespace Ixtera.GARVEREN.WpfExtensions
{
    /// <summary>
    /// How the application locks itself (<see cref="ApplicationController.InitializeApplicationLock"/>): whether it
    /// locks after the user was idle for <see cref="AutoLockInterval"/> (both restored from the user settings
    /// "UserSetting_ApplicationAutoLockingEnabled"/"UserSetting_ApplicationAutoLockingInterval"), whether the locked
    /// application may be closed from the lock dialog, and whether an overlay covers it while locked.
    /// </summary>
    public class LockConfiguration
    {
        public bool IsAutoLockEnabled { get; set; }

        public TimeSpan AutoLockInterval { get; set; } = TimeSpan.FromMinutes(10);

        public bool CanCloseApplicationWhileLocked { get; set; } = true;

        public bool ShowOverlayEffect { get; set; } = true;
    }
}
