/*
 * Reads the client endpoints from the application's system.serviceModel/client configuration
 * section and builds typed channels from them. DoesServiceEndpointExist and OpenService both load
 * the endpoint list once into the static ChannelEndpoints and match endpoints on the contract's
 * full type name, and optionally on the endpoint name. OpenService then creates the binding by
 * reflection, applies Windows credentials taken from appSettings and copies the behavior's
 * MaxItemsInObjectGraph onto every operation before it creates the channel. CloseService takes
 * that channel back and closes it or aborts it, depending on its state. Binding types resolved by
 * name are cached in a static dictionary that every call shares.
 */
namespace Ixtera.GARVEREN.WCF
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Configuration;
    using System.Net;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Configuration;
    using System.ServiceModel.Description;

    internal class WCFChannelManager
    {
        /// <summary>
        /// Stays null until GetClientEndpoints first runs. Once set, it is never reset by this
        /// class, so the endpoint list is read from configuration only once per process.
        /// </summary>
        public static IEnumerable<ChannelEndpointElement> ChannelEndpoints { get; private set; }

        /// <summary>
        /// Keys are the binding names exactly as written in configuration. The type lookup ignores
        /// case, but this cache does not, so "basicHttpBinding" and "BasicHttpBinding" get separate
        /// entries that point to the same type.
        /// </summary>
        private static Dictionary<string, System.Type> bindingsTypes = new Dictionary<string, System.Type>();

        public static bool DoesServiceEndpointExist<T>(string endpointName = null) where T : class
        {
            var result = false;
            // ToString gives the full type name, for example Contracts.IOrderService, and the
            // endpoint's contract attribute must equal it exactly, case included.
            var contractTypeName = typeof(T).ToString();

            GetClientEndpoints();
            // A null or empty name accepts any endpoint for the contract. A given name must match
            // the contract and the endpoint name together.
            if (string.IsNullOrEmpty(endpointName))
            {
                result = ChannelEndpoints.Select(endpoint => endpoint)
                    .Where(p => p.Contract == contractTypeName)
                    .FirstOrDefault() != null;
            }
            else
            {
                result = ChannelEndpoints.Select(endpoint => endpoint)
                    .Where(p => p.Contract == contractTypeName && p.Name == endpointName)
                    .FirstOrDefault() != null;
            }
            return result;
        }

        /// <summary>
        /// Returns default(T), which is null, when no endpoint matches. An unknown binding name
        /// throws ArgumentException from GetBindingTypeByName before any channel is created.
        /// </summary>
        public static T OpenService<T>(string endpointName = null) where T : class
        {
            T result = default(T);

            var contractTypeName = typeof(T).ToString();
            GetClientEndpoints();
            ChannelEndpointElement endpointResult;
            
            // Without a name, the first endpoint for the contract in configuration order wins, so
            // adding another endpoint above it changes which one opens.
            if (string.IsNullOrEmpty(endpointName))
            {
                endpointResult = ChannelEndpoints.Select(endpoint => endpoint)
                    .Where(p => p.Contract == contractTypeName)
                    .FirstOrDefault();
            }
            else
            {
                endpointResult = ChannelEndpoints.Select(endpoint => endpoint)
                    .Where(p => p.Contract == contractTypeName && p.Name == endpointName)
                    .FirstOrDefault();
            }
            
            if (endpointResult != null)
            {
                var binding = CreateBinding(endpointResult);
                // The address is rebuilt from the configured Uri's AbsoluteUri.
                var address = new EndpointAddress(endpointResult.Address.AbsoluteUri);
                var channelFactory = new ChannelFactory<T>(binding, address);
                
                // Credentials are applied only when both appSettings values are present, and they
                // are set as the factory's Windows client credential.
                System.Net.NetworkCredential credetnial = GetNetworkCredential();
                if (credetnial != null)
                {
                    if (channelFactory.Credentials != null)
                    {
                        channelFactory.Credentials.Windows.ClientCredential.Password = credetnial.Password;
                        channelFactory.Credentials.Windows.ClientCredential.UserName = credetnial.UserName;
                    }
                    else
                    {
                        throw new ArgumentNullException("ChannelFactory.Credentials");
                    }
                }

                // MaxItemsInObjectGraph is changed only when the endpoint names a behavior
                // configuration; otherwise each operation keeps its serializer default.
                if (!string.IsNullOrEmpty(endpointResult.BehaviorConfiguration))
                {
                    SetMaxItemsToConfigValue(channelFactory, endpointResult);
                }

                // The factory is not kept. The returned channel is the only handle, and it is the
                // object later passed to CloseService.
                result = channelFactory.CreateChannel();
                ((ICommunicationObject)result).Closed += (sender, args) => channelFactory.Abort();
            }
            return result;
        }

        /// <summary>
        /// Does nothing for null or for objects that are not ICommunicationObject. Errors from
        /// Close and Abort are swallowed. The Faulted check runs after the Close attempt, so a
        /// channel that faults while closing is still aborted. Channels in any other state, such as
        /// Created, are left alone.
        /// </summary>
        public static void CloseService(object service)
        {
            if (service == null)
            {
                return;
            }
            var comObject = service as ICommunicationObject;
            if(comObject != null)
            {
                if (comObject.State == CommunicationState.Opened)
                {
                    try
                    {
                        comObject.Close();
                    }
                    catch (Exception)
                    {
                        // Do nothing
                    }
                }

                if (comObject.State == CommunicationState.Faulted)
                {
                    try
                    {
                        comObject.Abort();
                    }
                    catch (Exception)
                    {
                        // Do nothing
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Returns null when either appSettings value is missing, empty or only whitespace. A
        /// credential is built only when both a user name and a password are present.
        /// </summary>
        public static System.Net.NetworkCredential GetNetworkCredential() {
            System.Net.NetworkCredential result = null;
            string username = ConfigurationManager.AppSettings.Get("appWCFServerCridentialUser");
            string password = ConfigurationManager.AppSettings.Get("appWCFServerCridentialPwd");

            if (!string.IsNullOrWhiteSpace(username) && !string.IsNullOrWhiteSpace(password)) {
                result = new System.Net.NetworkCredential {
                    UserName = username,
                    Password = password
                };
            }

            return result;
        }

        /// <summary>
        /// With a binding configuration name, the binding's constructor that takes a configuration
        /// name string is called, for example new BasicHttpBinding("large"). Otherwise the
        /// parameterless constructor is used.
        /// </summary>
        private static Binding CreateBinding(ChannelEndpointElement endpoint)
        {
            Binding result = null;
            var bindingType = GetBindingTypeByName(endpoint.Binding);
            if (bindingType != null)
            {
                // The Trim test sends a whitespace-only name to the parameterless constructor.
                if (!string.IsNullOrEmpty(endpoint.BindingConfiguration) && endpoint.BindingConfiguration.Trim() != "")
                {
                    result = (Binding)System.Activator.CreateInstance(
                        bindingType,
                        endpoint.BindingConfiguration
                        );
                }
                else
                {
                    result = (Binding)System.Activator.CreateInstance(bindingType);
                }
            }

            return result;
        }

        /// <summary>
        /// This method will initialize ChannelEndpoints property with a list of ChannelEndpointElement if it is null
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static void GetClientEndpoints()
        {
            // The empty sequence is assigned first, so a missing client section leaves an empty
            // list rather than null, and the null check skips any later reload.
            if (ChannelEndpoints == null)
            {
                ChannelEndpoints = Enumerable.Empty<ChannelEndpointElement>();
                var clientSection = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;

                if (clientSection == null)
                {
                    return;
                }

                // The endpoint collection is the section's default collection, which is stored
                // under the property with an empty name. Cast is lazy and enumerates that
                // collection each time it is queried.
                var endpoints = clientSection.ElementInformation.Properties[string.Empty].Value as ChannelEndpointElementCollection;
                if (endpoints != null)
                {
                    ChannelEndpoints = endpoints.Cast<ChannelEndpointElement>();
                }
            }
        }

        /// <summary>
        /// Prefixes the name with "System.ServiceModel." and searches every loaded assembly,
        /// ignoring case. For example, "netTcpBinding" resolves to
        /// System.ServiceModel.NetTcpBinding. Only types directly in that namespace can be found,
        /// and no match throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static System.Type GetBindingTypeByName(string bindingName)
        {
            Type result = null;
            if (bindingsTypes.ContainsKey(bindingName))
            {
                return bindingsTypes[bindingName];
            }

            foreach (Assembly currentAssembly in System.AppDomain.CurrentDomain.GetAssemblies())
            {
                result = currentAssembly.GetType("System.ServiceModel." + bindingName, false, true);
                if (result != null)
                {
                    bindingsTypes.Add(bindingName, result);
                    return result;
                }
            }
            throw new ArgumentException(string.Format("Could not find binding '{0}'", bindingName));
        }

        /// <summary>
        /// Set the MaxItemsToConfigValue
        /// </summary>
        /// <param name="channelFactory"> channel factory to the service</param>
        /// <param name="endpointResult">ChannelEndpointElement result</param>
        private static void SetMaxItemsToConfigValue<T>(ChannelFactory<T> channelFactory, ChannelEndpointElement endpointResult) where T : class
        {
            //find the MaxItemsInObjectGraph value that is configured in the app.config file
            int maxItemsToConfigValue = ReadMaxItemsInObjectGraphFromConfig(endpointResult.BehaviorConfiguration);

            //set the MaxItemsInObjectGraph                     
            foreach (OperationDescription op in channelFactory.Endpoint.Contract.Operations)
            {
                // Only operations that carry a DataContractSerializerOperationBehavior are
                // changed; the others keep their settings.
                var dataContractBehavior =
                    op.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>()
                        as DataContractSerializerOperationBehavior;
                if (dataContractBehavior != null)
                {
                    dataContractBehavior.MaxItemsInObjectGraph = maxItemsToConfigValue;
                }
            }
        }

        /// <summary>
        /// Read the value for the MaxItemsInObjectGraph from the app.config
        /// </summary>
        /// <param name="behaviorName">Endpoint Behavior name in the app.config file</param>
        /// <returns>MaxItemsInObjectGraph value</returns>
        private static int ReadMaxItemsInObjectGraphFromConfig(string behaviorName)
        {
            // instantiates the ServiceModel API classes
            ServiceModelSectionGroup serviceModelGroup = ServiceModelSectionGroup.GetSectionGroup(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None));

            // get the correct endpoint behavior
            EndpointBehaviorElement endpointBehavior = serviceModelGroup.Behaviors.EndpointBehaviors[behaviorName];
            DataContractSerializerElement dataContractSerializerElement;
            // Opens the executable's configuration on every call. The first dataContractSerializer
            // element in the named endpoint behavior supplies the value.
            foreach (var extensionElement in endpointBehavior)
            {
                if (extensionElement is DataContractSerializerElement)
                {
                    dataContractSerializerElement = (DataContractSerializerElement)extensionElement;
                    return dataContractSerializerElement.MaxItemsInObjectGraph;
                }
            }
            // Used when the behavior has no dataContractSerializer element, so every operation is
            // then set to 65536.
            return 65536;            
        }
     
    }
}
