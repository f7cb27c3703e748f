/*
 * Carries the decoded details of an activation key as a result that outside code can only read.
 * Every property setter and the constructor are internal, so only code in this assembly can create
 * and fill an instance. The class is serializable, so the property values are kept when an
 * instance is serialized.
 */
using System;

namespace Ixtera.GARVEREN.Licensing
{
    [Serializable]
    [Obsolete("This API has been deprecated and will be removed in GARVEREN v4.0")]
    public class ActivationKeyInfo
    {
        internal ActivationKeyInfo()
        {
        }

        #region Properties

        public ActivationKey.ActivationState Activation { get; internal set; }
        public bool AllowLocalReuse { get; internal set; }
        public ActivationKey.CopyProtectionType CopyProtectionType { get; internal set; }
        public int Days { get; internal set; }
        public ActivationKey.DemoState Demo { get; internal set; }
        /// <summary>
        /// Nullable, so a key can carry no expiry date at all.
        /// </summary>
        public DateTime? ExpiryDateTime { get; internal set; }
        public bool ForceOnlineCheck { get; internal set; }
        public bool HasAlreadyBeenApplied { get; internal set; }
        public string InstCode { get; internal set; }
        public bool IsAbsoluteDays { get; internal set; }
        public bool IsAbsoluteLicences { get; internal set; }
        public bool IsApplicable { get; internal set; }
        public bool IsKeyValid { get; internal set; }
        public ActivationKey.ActivationKeyType KeyType { get; internal set; }
        public int Licences { get; internal set; }
        public string ModuleId { get; internal set; }
        public ActivationKey.YesNoState YesNo { get; internal set; }

        #endregion
    }
}
