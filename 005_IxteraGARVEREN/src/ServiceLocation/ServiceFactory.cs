/*
 * Hands out services by contract: for a contract that has a client endpoint in the configuration
 * it opens a WCF proxy (WcfChannelManager builds the channel from the endpoint), for any other type
 * it returns the part exported by the MEF container. The last created factory's container is
 * reachable through the static Container for code that has no factory at hand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using Ixtera.GARVEREN.Wcf;

namespace Ixtera.GARVEREN.ServiceLocation
{
    public class ServiceFactory : IServiceFactory
    {
        private readonly CompositionContainer container;
        private readonly HashSet<string> contracts;

        public ServiceFactory(CompositionContainer container, IEnumerable<string> contracts)
        {
            if (container == null)
            {
                throw new ArgumentNullException(nameof(container));
            }

            this.container = container;
            this.contracts = new HashSet<string>(contracts ?? new string[0]);
            Container = container;
        }

        /// <summary>
        /// The container of the factory created last.
        /// </summary>
        public static CompositionContainer Container { get; private set; }

        public T GetInstance<T>(string name = null) where T : class
        {
            return this.GetInstance<T>(null, name);
        }

        public T GetInstance<T>(object callbackInstance, string name = null) where T : class
        {
            if (this.IsServiceContract<T>())
            {
                var service = WcfChannelManager.OpenService<T>(name, callbackInstance);
                if (service == null)
                {
                    throw new InvalidOperationException(string.Format("No client endpoint '{0}' for {1} is configured.", name, typeof(T)));
                }

                return service;
            }

            return name == null ? this.container.GetExportedValue<T>() : this.container.GetExportedValue<T>(name);
        }

        public T GetInstanceOrDefault<T>(string name = null, object callbackInstance = null) where T : class
        {
            if (this.IsServiceContract<T>())
            {
                return WcfChannelManager.OpenService<T>(name, callbackInstance);
            }

            return name == null ? this.container.GetExportedValueOrDefault<T>() : this.container.GetExportedValueOrDefault<T>(name);
        }

        public void CloseService(object service)
        {
            WcfChannelManager.CloseService(service);
        }

        public bool DoesServiceEndpointExist<T>(string name = null) where T : class
        {
            return WcfChannelManager.DoesServiceEndpointExist<T>(name);
        }

        private bool IsServiceContract<T>()
        {
            return this.contracts.Contains(typeof(T).ToString());
        }
    }
}
