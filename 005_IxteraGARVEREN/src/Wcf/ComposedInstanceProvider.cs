/*
 * Hands WCF its service objects by taking each one from a MEF composition container and disposing
 * it again when WCF releases it. The dispatcher calls GetInstance whenever it needs a new service
 * object, and the overload that takes a message just forwards to the simpler one. The container is
 * shared by every call, so retrieval is serialized by locking on the container itself.
 * ReleaseInstance hands each object back to the container, which decides whether to dispose it.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ComponentModel.Composition.Hosting;
using System;

namespace Ixtera.GARVEREN.Wcf
{
    /// <summary>
    /// Instance provider that creates new instances based on a MEF Compositor.
    /// </summary>
    /// <typeparam name="TComposableType">The type to compose.</typeparam>
    public class ComposedInstanceProvider<TComposableType> : IInstanceProvider
    {
        /// <summary>
        /// The container for exports that are composed with this provider.
        /// </summary>
        private readonly CompositionContainer container;

        /// <summary>
        /// The exports handed out, keyed by their service object, so they can be released again.
        /// </summary>
        private readonly Dictionary<object, Lazy<TComposableType>> exports = new Dictionary<object, Lazy<TComposableType>>();

        /// <summary>
        /// A null container is accepted here. It only fails later, when GetInstance tries to lock
        /// on it.
        /// </summary>
        public ComposedInstanceProvider(CompositionContainer container)
        {
            this.container = container;
        }

        /// <summary>
        /// Returns a service object given the specified <see cref="T:System.ServiceModel.InstanceContext" /> object.
        /// </summary>
        /// <param name="instanceContext">The current <see cref="T:System.ServiceModel.InstanceContext" /> object.</param>
        /// <returns>
        /// A user-defined service object.
        /// </returns>
        public object GetInstance(InstanceContext instanceContext)
        {
            // Requests can arrive on several WCF threads at once, and this lock makes them take
            // exports from the container one at a time. Any other code that locks on the same
            // container object waits behind these calls too.
            lock (container)
            {
                var export = container.GetExport<TComposableType>();
                var instance = export.Value;
                // An export can be found but still give a null value. This guard turns that case
                // into an exception, so WCF never gets a null service object.
                if (instance == null)
                {
                    throw new System.InvalidOperationException();
                }
                exports[instance] = export;
                return instance;
            }
        }

        /// <summary>
        /// Returns a service object given the specified <see cref="T:System.ServiceModel.InstanceContext" /> object.
        /// </summary>
        /// <param name="instanceContext">The current <see cref="T:System.ServiceModel.InstanceContext" /> object.</param>
        /// <param name="message">The message that triggered the creation of a service object.</param>
        /// <returns>
        /// The service object.
        /// </returns>
        public object GetInstance(InstanceContext instanceContext, Message message)
        {
            return GetInstance(instanceContext);
        }

        /// <summary>
        /// Called when an <see cref="T:System.ServiceModel.InstanceContext" /> object recycles a service object.
        /// </summary>
        /// <param name="instanceContext">The service's instance context.</param>
        /// <param name="instance">The service object to be recycled.</param>
        public void ReleaseInstance(InstanceContext instanceContext, object instance)
        {
            // The container disposes non-shared parts and keeps shared parts alive.
            lock (container)
            {
                Lazy<TComposableType> export;
                if (instance != null && exports.TryGetValue(instance, out export))
                {
                    exports.Remove(instance);
                    container.ReleaseExport(export);
                }
            }
        }
    }
}
