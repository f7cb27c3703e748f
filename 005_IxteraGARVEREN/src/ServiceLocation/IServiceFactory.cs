/*
 * Declares how callers obtain WCF service proxies by contract type and optional name, optionally
 * with a callback object, check whether an endpoint is present, and release proxies. A proxy
 * obtained through either GetInstance overload is meant to be passed back to CloseService when
 * finished, since that is where sockets, sessions and pipelines are closed. Every generic method
 * constrains T to reference types, matching interface contracts.
 */
using System.ServiceModel;

namespace Ixtera.GARVEREN.ServiceLocation
{
    public interface IServiceFactory
    {
        /// <summary>
        /// Returns the instance of a wcf service interface. The interface has to be marked with the service-contract attribute.
        /// The implementation of the service has to be marked with the ExportAttribute attribute in order
        /// for the ServiceLocator to return it.
        /// </summary>
        /// <returns>The instance of service interface marked with the service-contract attribute specified in the parameter.</returns>
        T GetInstance<T>(string name = null) where T : class;

        /// <summary>
        /// Returns the instance of a wcf service interface. The interface has to be marked with the service-contract attribute.
        /// The implementation of the service has to be marked with the ExportAttribute attribute in order
        /// for the ServiceLocator to return it.
        /// </summary>
        /// <returns>The instance of service interface marked with the service-contract attribute specified in the parameter.</returns>
        T GetInstance<T>(object callbackInstance, string name = null) where T : class;

        /// <summary>
        /// Unlike the GetInstance overload, name comes before callbackInstance here and both are
        /// optional, so positional calls must follow this order; because T is a reference type, its
        /// default value is null.
        /// </summary>
        T GetInstanceOrDefault<T>(string name=null, object callbackInstance = null) where T : class;

        /// <summary>
        /// Closes the instance of wcf service proxy, including the properly closing of sockets, sessions, pipelines, etc.
        /// </summary>
        /// <param name="service">The instance of the wcf service proxy to be closed.</param>
        void CloseService(object service);

        /// <summary>
        /// A method for checking, whether the endpoint of the service interface is
        /// present in the current environment. The interface has to be marked 
        /// with the service-contract attribute. The implementation of the service has to be marked with the ExportAttribute attribute in order
        /// for the ServiceLocator to return it.
        /// </summary>
        /// <param name="name">The name of the service to check.</param>
        /// <returns>True when the endpoint exist. False otherwise.</returns>
        bool DoesServiceEndpointExist<T>(string name = null) where T : class;
    }
}
