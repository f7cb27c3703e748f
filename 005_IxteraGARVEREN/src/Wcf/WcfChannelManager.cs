/*
 * Builds WCF client proxies from the endpoints declared in the application's
 * system.serviceModel/client section. Those endpoints are loaded once into ChannelEndpoints and
 * shared by every call. OpenService and DoesServiceEndpointExist both trigger that lazy load, then
 * match an endpoint by the contract's full type name and, optionally, its name. For a match,
 * OpenService resolves the binding type by reflection and builds a plain or duplex channel
 * factory. It then applies Windows credentials from appSettings, the configured
 * MaxItemsInObjectGraph and an optional DataContractResolver before returning a channel, and
 * CloseService is the matching teardown.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;


namespace Ixtera.GARVEREN.Wcf
{
#pragma warning disable 1591
    [Obsolete("Use Service factory to get service proxies.")]
    public class WcfChannelManager
    {
        /// <summary>
        /// Cache that maps binding names, as written in the endpoint's binding attribute, to their
        /// resolved types; every read and write locks the dictionary itself.
        /// </summary>
        private static readonly Dictionary<string, Type> bindingsTypes = new Dictionary<string, Type>();


        /// <summary>
        /// Null until the first GetClientEndpoints call; after it, never null, and empty when the
        /// client section is missing or holds no endpoint collection.
        /// </summary>
        public static IEnumerable<ChannelEndpointElement> ChannelEndpoints { get; private set; }


        /// <summary>
        /// Null and objects that are not ICommunicationObject are ignored, and exceptions from
        /// Close or Abort are swallowed, so this method never throws from those calls.
        /// </summary>
        public static void CloseService(object service)
        {
            if (service == null)
                return;

            var target = service as ICommunicationObject;

            if (target != null)
            {
                // Only an Opened object is closed gracefully; objects in any other state are not
                // closed here.
                if (target.State == CommunicationState.Opened)
                {
                    try
                    {
                        target.Close();
                    }
                    catch (Exception)
                    {
                        // nothing to do here...
                    }
                }

                // The state is read again after the close attempt, so an object that was already
                // Faulted, or is Faulted at this point, is aborted.
                if (target.State == CommunicationState.Faulted)
                {
                    try
                    {
                        target.Abort();
                    }
                    catch (Exception)
                    {
                        // nothing to do here...
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same predicate as OpenService, so true means OpenService with the same
        /// arguments finds an endpoint. Example: for contract type My.Api.IOrders and no name, any
        /// endpoint whose contract attribute is exactly "My.Api.IOrders" counts; the comparison is
        /// ordinal and case-sensitive.
        /// </summary>
        public static bool DoesServiceEndpointExist<T>(string endpointName = null) where T : class
        {
            var found = false;
            var contractTypeName = typeof(T).ToString();
            // Must run before ChannelEndpoints is read, since the property is null until this
            // first load.
            GetClientEndpoints();

            // A null or empty name matches on contract only and takes the first endpoint in config
            // order.
            if (string.IsNullOrEmpty(endpointName))
            {
                found = ChannelEndpoints.Select(endpoint => endpoint).Where(p => p.Contract == contractTypeName).FirstOrDefault() != null;
            }
            else
            {
                found = ChannelEndpoints.Select(endpoint => endpoint).Where(p => p.Contract == contractTypeName
                                                                                 && p.Name == endpointName).FirstOrDefault() != null;
            }

            return found;
        }

        /// <summary>
        /// Returns null unless both appSettings entries are present and not blank; a null result
        /// leaves the channel factory's credentials unchanged in OpenService.
        /// </summary>
        public static NetworkCredential GetNetworkCredential()
        {
            NetworkCredential credential = null;

            var username = ConfigurationManager.AppSettings.Get("appWCFServerCridentialUser");
            var userpswd = ConfigurationManager.AppSettings.Get("appWCFServerCridentialPwd");

            if (!string.IsNullOrWhiteSpace(username) && !string.IsNullOrWhiteSpace(userpswd))
            {
                credential = new NetworkCredential
                    {
                        UserName = username,
                        Password = userpswd
                    };
            }
            return credential;
        }

        /// <summary>
        /// Returns null when no configured endpoint matches the contract and optional name. The
        /// caller owns the returned channel and ends it with CloseService; closing the channel also
        /// aborts its factory through the Closed handler below.
        /// </summary>
        public static T OpenService<T>(string endpointName = null, object callbackObject = null, DataContractResolver resolver = null) where T : class
        {
            var service = default(T);
            // ToString on a type gives its namespace-qualified name, which must equal the
            // endpoint's contract attribute exactly.
            var contractTypeName = typeof(T).ToString();

            GetClientEndpoints();
            ChannelEndpointElement endpointResult;

            if (string.IsNullOrEmpty(endpointName))
            {
                endpointResult = ChannelEndpoints.Select(endpoint => endpoint).Where(p => p.Contract == contractTypeName).FirstOrDefault();
            }
            else
            {
                endpointResult = ChannelEndpoints.Select(endpoint => endpoint).Where(p => p.Contract == contractTypeName
                                                                                           && p.Name == endpointName).FirstOrDefault();
            }

            if (endpointResult != null)
            {
                var binding = CreateBinding(endpointResult);
                // The address is rebuilt from the configured URI alone, so identity or headers on
                // the endpoint element are not carried over.
                var endpointAdress = new EndpointAddress(endpointResult.Address.AbsoluteUri);
                ChannelFactory<T> channelFactory;

                // A callback object selects DuplexChannelFactory, which dispatches incoming
                // callback calls to that object.
                if (callbackObject == null)
                {
                    channelFactory = new ChannelFactory<T>(binding, endpointAdress);
                }
                else
                {
                    channelFactory = new DuplexChannelFactory<T>(callbackObject, binding, endpointAdress);
                }

                // Applied before CreateChannel, because creating the first channel opens the
                // factory and its credentials become read-only after that.
                SetChannelFactoryNetworkCredentials(GetNetworkCredential(), channelFactory);

                // MaxItemsInObjectGraph is only read from config when the endpoint names a
                // behavior configuration.
                if (!string.IsNullOrEmpty(endpointResult.BehaviorConfiguration))
                {
                    SetMaxItemsToConfigValue(channelFactory, endpointResult);
                }

                // In each operation the serializer behavior is replaced at the same position in
                // the behavior list, or appended when none exists. This keeps the order of the
                // other behaviors while the resolver takes part in serialization.
                if (resolver != null)
                {
                    foreach (OperationDescription op in channelFactory.Endpoint.Contract.Operations)
                    {
                        var savedBehavior = new GarverenDataContractSerializerOperationBehavior(op)
                        {
                            DataContractResolver = resolver
                        };

                        var behavior = op.Behaviors.Find<DataContractSerializerOperationBehavior>();
                        if (behavior != null)
                        {
                            var index = op.Behaviors.IndexOf(behavior);
                            op.Behaviors.Remove(behavior);
                            op.Behaviors.Insert(index, savedBehavior);
                        }
                        else
                            op.Behaviors.Add(savedBehavior);
                    }
                }
                // CreateChannel opens the factory. The Closed handler then aborts that factory
                // when the channel closes, so each proxy's factory lives only as long as the
                // proxy.
                service = channelFactory.CreateChannel();
                ((ICommunicationObject)service).Closed += (sender, args) => channelFactory.Abort();
            }

            return service;
        }

        /// <summary>
        /// Activator picks the binding constructor. With a binding configuration name it calls the
        /// string constructor, as in new BasicHttpBinding("myConfig"), which loads that named
        /// binding from config. Otherwise it calls the parameterless constructor, giving default
        /// settings.
        /// </summary>
        private static Binding CreateBinding(ChannelEndpointElement endpoint)
        {
            Binding binding = null;
            var bindingType = GetBindingTypeByName(endpoint.Binding);
            if (bindingType != null)
            {
                // A whitespace-only name such as "  " is treated as no configuration and gets
                // default binding settings.
                if (!string.IsNullOrEmpty(endpoint.BindingConfiguration) && endpoint.BindingConfiguration.Trim() != "")
                {
                    binding = (Binding)(Activator.CreateInstance(bindingType, endpoint.BindingConfiguration));
                }
                else
                {
                    binding = (Binding)(Activator.CreateInstance(bindingType));
                }
            }
            return binding;
        }

        /// <summary>
        /// Looks up a type named System.ServiceModel.&lt;name&gt; in every loaded assembly,
        /// ignoring case; for example, "basicHttpBinding" resolves to BasicHttpBinding. Unknown
        /// names throw ArgumentException.
        /// </summary>
        private static Type GetBindingTypeByName(string bindingName)
        {
            Type bindingType = null;

            // The lock is released during the assembly scan, so two threads may both scan for a
            // new name; the later write simply overwrites the entry.
            lock (bindingsTypes)
            {
                if (bindingsTypes.ContainsKey(bindingName))
                    return bindingsTypes[bindingName];
            }

            var currentAssemblies = AppDomain.CurrentDomain.GetAssemblies();

            foreach (var assembly in currentAssemblies)
            {

                // The cache key is the name as given, so differently cased spellings are cached as
                // separate entries.
                bindingType = assembly.GetType("System.ServiceModel." + bindingName, false, true);
                if (bindingType != null)
                {
                    lock (bindingsTypes)
                    {
                        bindingsTypes[bindingName] = bindingType;
                    }
                    return bindingType;
                }
            }

            throw new ArgumentException(string.Format("Could not find binding '{0}'", bindingName));
        }

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls load the
        /// endpoint list only once.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        internal static void GetClientEndpoints()
        {
            if (ChannelEndpoints == null)
            {
                // Set to empty before config is read, so a missing client section still counts as
                // loaded and is not read again.
                ChannelEndpoints = Enumerable.Empty<ChannelEndpointElement>();

                var client = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;
                if (client == null)
                    return;

                // The client section's endpoint list is its default collection, exposed under the
                // empty property name.
                var endpointCollection = client.ElementInformation.Properties[string.Empty].Value as ChannelEndpointElementCollection;

                if (endpointCollection != null)
                {
                    // Cast is lazy, so each query enumerates the configuration collection itself
                    // rather than a copy.
                    ChannelEndpoints = endpointCollection.Cast<ChannelEndpointElement>();
                }
            }
        }

        /// <summary>
        /// Opens the executable's configuration on every call. Returns the MaxItemsInObjectGraph of
        /// the first dataContractSerializer element in the named endpoint behavior, or 65536 when
        /// that behavior has none.
        /// </summary>
        private static Int32 ReadMaxItemsInObjectGraphFromConfig(string behaviorName)
        {
            var serviceModelConfiguration = ServiceModelSectionGroup.GetSectionGroup(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None));

            var endpointBehaviorElement = serviceModelConfiguration.Behaviors.EndpointBehaviors[behaviorName];

            foreach (BehaviorExtensionElement behaviorExtension in endpointBehaviorElement)
            {
                if (behaviorExtension is DataContractSerializerElement)
                {
                    var dataContractSerializerElement = (DataContractSerializerElement)behaviorExtension;

                    return dataContractSerializerElement.MaxItemsInObjectGraph;
                }
            }
            return 65536;
        }

        /// <summary>
        /// Copies the user name and password into the factory's Windows client credential. A null
        /// credential leaves the factory untouched, and a factory without Credentials throws
        /// ArgumentNullException.
        /// </summary>
        private static void SetChannelFactoryNetworkCredentials<T>(NetworkCredential networkCredential, ChannelFactory<T> channelFactory)
        {
            if (networkCredential != null)
            {
                if (channelFactory.Credentials != null)
                {
                    channelFactory.Credentials.Windows.ClientCredential.Password = networkCredential.Password;
                    channelFactory.Credentials.Windows.ClientCredential.UserName = networkCredential.UserName;
                }
                else
                {
                    throw new ArgumentNullException("ChannelFactory.Credentials");
                }
            }
        }

        /// <summary>
        /// Only operations that already carry a DataContractSerializerOperationBehavior receive the
        /// configured limit.
        /// </summary>
        private static void SetMaxItemsToConfigValue<T>(ChannelFactory<T> channelFactory, ChannelEndpointElement endpointResult) where T : class
        {
            var maxItemsInObjectGraph = ReadMaxItemsInObjectGraphFromConfig(endpointResult.BehaviorConfiguration);

            foreach (OperationDescription op in channelFactory.Endpoint.Contract.Operations)
            {
                var dataContractBehavior = op.Behaviors.Find<DataContractSerializerOperationBehavior>();
                if (dataContractBehavior != null)
                {
                    dataContractBehavior.MaxItemsInObjectGraph = maxItemsInObjectGraph;
                }
            }
        }
    }
#pragma warning restore 1591
}
