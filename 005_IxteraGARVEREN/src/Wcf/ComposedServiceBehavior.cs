/*
 * Installs one shared composed instance provider on every endpoint of a service host. The provider
 * is built once in the constructor, so all endpoints take their service objects from the same
 * container. The other IServiceBehavior members do nothing.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel.Composition.Hosting;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Ixtera.GARVEREN.Wcf
{
    /// <summary>
    /// Service behavior that creates new services based on a MEF Compositor.
    /// </summary>
    /// <typeparam name="TComposableType">Type of the implementing class.</typeparam>
    public class ComposedServiceBehavior<TComposableType> : IServiceBehavior
    {
        readonly IInstanceProvider instanceProvider;

        public ComposedServiceBehavior(CompositionContainer container)
        {
            instanceProvider = new ComposedInstanceProvider<TComposableType>(container);
        }

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            // Dispatch behaviors are applied after the host has built its channel dispatchers.
            // OfType skips any dispatcher that is not a ChannelDispatcher, and SelectMany flattens
            // the endpoints of every dispatcher into one sequence, so each endpoint receives the
            // same provider.
            foreach (var endpointDispatcher in serviceHostBase.ChannelDispatchers
                                                              .OfType<ChannelDispatcher>()
                                                              .SelectMany(channelDispatcher => channelDispatcher.Endpoints))
            {
                endpointDispatcher.DispatchRuntime.InstanceProvider = instanceProvider;
            }
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }
    }
}
