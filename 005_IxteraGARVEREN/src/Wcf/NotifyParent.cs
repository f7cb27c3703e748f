 /*
  * Receives notifications through INotify and passes them on to whichever actions the owner has
  * assigned. Because it derives from MarshalByRefObject, other application domains hold a proxy to
  * it, and the calls run in the domain that created it, so the actions run there too.
  */
 using System;
 using System.Runtime.Remoting.Lifetime;
 
 namespace Ixtera.GARVEREN.Wcf
 {
     /// <summary>
     /// Both Notify methods are explicit interface implementations, so they can only be called
     /// through an INotify reference.
     /// </summary>
     public class NotifyParent: MarshalByRefObject, INotify
    {
        // ##### FIELDS #####

        /// <summary>The configuration errors action (Action Of ConfigurationErrorsEventArgs).</summary>
        public Action<ConfigurationErrorsEventArgs> ConfigurationErrorsAction;

        /// <summary>The Service changed action (Action Of ServiceChangedEventArgs).</summary>
        public Action<ServiceChangedEventArgs> ServiceChangedAction;

        // ##### METHODS #####

        /// <summary>Obtains a lifetime service object to control the lifetime policy for this instance. If this method is called in a different AppDomain than the object, this method list a dependency on the current security context.</summary>
        /// <returns>An object of type ILease used to control the lifetime policy for this instance.</returns>
        public override Object InitializeLifetimeService() 
        {   // Allows infinite life time service of the object 
            // Returning null gives the object no lease. A remote proxy to it therefore never
            // expires while the owning domain is alive.
            return null;
        }

        /// <summary>Notifies the given args.</summary>
        /// <param name="args">The args.</param>
        void INotify.Notify(ServiceChangedEventArgs args)
        {
            // If no action has been assigned, the notification is silently dropped.
            if (ServiceChangedAction != null)
            {
                ServiceChangedAction(args);
            }
        }

        /// <summary>Notifies the given args.</summary>
        /// <param name="args">The args.</param>
        void INotify.Notify(ConfigurationErrorsEventArgs args)
        {
            // The same rule applies to configuration errors: with no action assigned, nothing
            // happens.
            if (ConfigurationErrorsAction != null)
            {
                ConfigurationErrorsAction(args);
            }
        }
    }
 }
