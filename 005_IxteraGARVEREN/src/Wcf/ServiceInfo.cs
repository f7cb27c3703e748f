/*
 * Serializable record describing one hosted service: where its implementation and contract
 * assemblies are, which application domain and ServiceHostOwner run it, its last communication
 * state, any exception and its dependencies. ServiceName is marked as the key, and the hash code
 * combines it with AssemblyName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel;

namespace Ixtera.GARVEREN.Wcf
{
    /// <summary>
    ///     Provides service-information
    /// </summary>
    [Serializable]
    public class ServiceInfo
    {
        //Properties ----------------------------------------

        /// <exclude />
        public AppDomain AppDomain { get; set; }

        /// <exclude />
        public string AssemblyName { get; set; }

        /// <exclude />
        public string CodeBase { get; set; }

        /// <exclude />
        public List<ServiceInfo> Dependencies { get; set; }

        /// <exclude />
        public Exception Exception { get; set; }

        /// <exclude />
        public string InterfaceAssemblyName { get; set; }

        /// <exclude />
        public string InterfaceDirectory { get; set; }

        /// <exclude />
        public ServiceHostOwner ServiceHostOwner { get; set; }

        /// <exclude />
        public string ServiceInterface { get; set; }

        /// <exclude />
        [Key]
        public string ServiceName { get; set; }

        /// <exclude />
        public CommunicationState ServiceState { get; set; }

        /// <exclude />
        public override int GetHashCode()
        {
            // A null name counts as 0; the service-name hash is scaled by 397 before the
            // assembly-name hash is added, so hashes 10 and 3 give 10*397+3 = 3973.
            var hashcode1 = (ServiceName == null) ? 0 : ServiceName.GetHashCode();
            var hashcode2 = (AssemblyName == null) ? 0 : AssemblyName.GetHashCode();

            return hashcode1 * 397 + hashcode2;
        }
    }
}
