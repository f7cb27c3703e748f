using System;

namespace Ixtera.GARVEREN
{
    // ReSharper disable CheckNamespace
    public class Compatibility
    {
        /// <summary>
        /// Gets or sets the model fault detection delay in milliseconds.
        /// </summary>
        public static ushort DefaultRaiseErrorChangedDelay { get; set; }

        /// <summary>
        /// <c>True</c> to throw a <see cref="System.ServiceModel.FaultException"/> containing a <c>ModelFault</c> on service method failure. Set to <c>false</c> (default, recommended) to directly return the <c>ModelFault</c>.
        /// </summary>
        [Obsolete("Catch actual exceptions. If you use the services inside a WCF service use your own service contracts.")]
        public static bool ThrowLegacyServiceFaults { get; set; }
    }
}
