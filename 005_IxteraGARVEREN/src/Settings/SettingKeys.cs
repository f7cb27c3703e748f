/*
 * Key strings for the user's auto-locking interval and enabled flag; each value repeats its
 * constant's name.
 */
using System;

namespace Ixtera.GARVEREN.Settings
{
    public static class SettingKeys
    {
        public const String UserSetting_ApplicationAutoLockingInterval = "UserSetting_ApplicationAutoLockingInterval";
        public const String UserSetting_ApplicationAutoLockingEnabled = "UserSetting_ApplicationAutoLockingEnabled";
    }
}
