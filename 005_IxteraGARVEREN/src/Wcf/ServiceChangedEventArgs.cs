/*
 * Serializable event data describing a service whose communication state has changed, together
 * with its application domain, service name and file name. The parameterless constructor gives the
 * Created state and empty strings rather than nulls.
 */
using System;
using System.ServiceModel;

namespace Ixtera.GARVEREN.Wcf
{
    [Serializable]
    public class ServiceChangedEventArgs : EventArgs
    {
        // ##### PROPERTIES #####
        public string AppDomainName { get; set; }

        public string FileName { get; set; }

        public string ServiceName { get; set; }

        public CommunicationState ServiceState { get; set; }

        // ##### METHODS #####

        /// <summary>Initializes a new instance of the ServiceChangedEventArgs class.</summary>
        public ServiceChangedEventArgs() :
          this(CommunicationState.Created, "", "", "")
        { }

        /// <summary>Initializes a new instance of the ServiceChangedEventArgs class.</summary>
        /// <param name="reason">The reason (CommunicationState).</param>
        /// <param name="appDomainName">Name of the application domain (String).</param>
        /// <param name="serviceName">Name of the service (String).</param>
        /// <param name="fileName">Filename of the file (String).</param>
        public ServiceChangedEventArgs(CommunicationState reason, string appDomainName, string serviceName, string fileName)
        {
            // In the constructor the state comes first and the file name last, which is not the
            // order the properties are declared in.
            ServiceState = reason;
            AppDomainName = appDomainName;
            ServiceName = serviceName;
            FileName = fileName;
        }
    }
}
