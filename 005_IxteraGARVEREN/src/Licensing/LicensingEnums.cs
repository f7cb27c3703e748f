/*
 * The enumerations the obsolete licence data types name. No code in this repository reads their
 * values beyond the default, so each holds only its default member (and the migration kinds).
 */
using System;

namespace Ixtera.GARVEREN.Licensing
{
    [Obsolete("This API has been deprecated and will be removed in GARVEREN v4.0")]
    public enum ActivationState
    {
        None
    }

    [Obsolete("This API has been deprecated and will be removed in GARVEREN v4.0")]
    public enum ModuleType
    {
        None
    }

    [Obsolete("This API has been deprecated and will be removed in GARVEREN v4.0")]
    public enum LicenceFaultReason
    {
        None
    }

    [Obsolete("This API has been deprecated and will be removed in GARVEREN v4.0")]
    public enum LicenceMigrationItemType
    {
        Add,
        Remove,
        Update
    }

    /// <summary>
    /// The kinds an activation key describes, as ActivationKeyInfo reports them.
    /// </summary>
    [Obsolete("This API has been deprecated and will be removed in GARVEREN v4.0")]
    public static class ActivationKey
    {
        public enum ActivationState
        {
            None
        }

        public enum CopyProtectionType
        {
            None
        }

        public enum DemoState
        {
            None
        }

        public enum ActivationKeyType
        {
            None
        }

        public enum YesNoState
        {
            None
        }
    }
}
