/*
 * Data contract that carries a single licence fault reason, which is set once through the
 * constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Ixtera.GARVEREN.Licensing
{
    /// <summary>
    /// Represents an Licences error/fault.
    /// </summary>
    [DataContract(Namespace = "http://datacontracts.ixtera.com/2018/02/LicenceFault")]
    [Obsolete("This API has been deprecated and will be removed in GARVEREN v4.0")]
    public class LicenceFault
    {
        public LicenceFault(LicenceFaultReason reason)
        {
            Reason = reason;
        }

        /// <summary>
        /// With EmitDefaultValue set to false, Reason is left out of serialized output whenever it
        /// holds the enum's default value.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public LicenceFaultReason Reason { get; private set; }
    }
}
