/*
 * A ServiceHost that makes sure the composed service behavior is present while it opens, so its
 * service objects come from the container. The serviceType passed to the base class describes the
 * service and its contracts. The objects actually handed out are exports of TComposableType.
 */
using System;
using System.ServiceModel;
using System.ComponentModel.Composition.Hosting;

namespace Ixtera.GARVEREN.Wcf
{
    /// <summary>
    /// Service host that creates new instances based on a MEF Compositor.
    /// </summary>
    /// <typeparam name="TComposableType">Type the implementing class composes.</typeparam>
    public class ComposedServiceHost<TComposableType> : ServiceHost
    {
        /// <summary>
        /// The container for exports that are composed with this provider.
        /// </summary>
        private readonly CompositionContainer container;

        public ComposedServiceHost(Type serviceType, CompositionContainer container, params Uri[] baseAddresses)
            : base(serviceType, baseAddresses)
        {
            this.container = container;
        }

        /// <summary>
        /// Raises the <see cref="E:CommunicationObject.Opening" /> event and invokes the <see cref="M:CommunicationObject.OnOpening" /> method.
        /// </summary>
        protected override void OnOpening()
        {
            // The behavior is added only if the description does not already have one. A behavior
            // the caller added before opening is kept, and no second copy is installed. This
            // happens before base.OnOpening runs.
            if (Description.Behaviors.Find<ComposedServiceBehavior<TComposableType>>() == null)
            {
                Description.Behaviors.Add(new ComposedServiceBehavior<TComposableType>(container));
            }

            base.OnOpening();
        }
    }
}
