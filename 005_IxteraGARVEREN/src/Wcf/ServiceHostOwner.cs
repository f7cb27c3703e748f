/*
 * Builds and runs a WCF ServiceHost for one service type inside an application domain, and reports
 * configuration errors and host state changes to a parent through INotify. LoadAssembly supplies
 * the assembly that Init searches for the contract when the interface file is the service's own
 * code base. Init loads the service type and picks a plain or MEF-composed host from the
 * wcfServiceConfiguration section. When configuration defines no endpoints, it adds a default
 * endpoint, a metadata endpoint and behaviors, and it swaps in a custom serializer behavior when a
 * DataContractResolver is exported. OpenHost and CloseHost then drive the host, and each host
 * state event is forwarded to the parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;
using Ixtera.GARVEREN.Configuration;
using Ixtera.GARVEREN.ServiceLocation;
using Ixtera.GARVEREN.Wcf.Configuration;

namespace Ixtera.GARVEREN.Wcf
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets a parent domain hold a proxy to this instance, so
    /// calls into it, and exceptions out of Init, cross a domain boundary.
    /// </summary>
    public class ServiceHostOwner : MarshalByRefObject
    {
        private string assemblyFileName = string.Empty;

        /// <summary>
        /// Receiver of configuration errors and host state changes; it may be null, and every
        /// notification is skipped in that case.
        /// </summary>
        private INotify notifyParent;

        /// <summary>
        /// Set only by LoadAssembly and read by the one-argument GetServiceType, so LoadAssembly
        /// must come before Init when the interface lives in the service's code base.
        /// </summary>
        private Assembly privateAssembly;
        /// <summary>
        /// Contract type used to close ComposedServiceHost&lt;&gt; and as the contract of the
        /// default endpoint.
        /// </summary>
        private Type serviceInterface;

        // Properties --------------------------------------------

        /// <summary>
        ///     The WCF host of the loaded service type.
        /// </summary>
        public ServiceHost ServiceHost { get; private set; }

        public string DomainName { get; private set; } = string.Empty;

        public string FileName { get; private set; } = string.Empty;

        /// <summary>
        /// Empty until InitInternal has set ServiceType, so an error message built from it early in
        /// Init carries no name.
        /// </summary>
        public string ServiceName
        {
            get
            {
                if (ServiceType != null)
                {
                    return ServiceType.Name;
                }
                return string.Empty;
            }
        }

        /// <summary>
        ///     The concrete type, loaded by the Load methods and hosted in a the WCF-Service container
        /// </summary>
        public Type ServiceType { get; private set; }

        // Methods -----------------------------------------------

        /// <exclude />
        public void CloseHost()
        {
            // Only an opened host is closed; in any other state the call does nothing. Init must
            // have run first, since ServiceHost is null before it.
            if (ServiceHost.State == CommunicationState.Opened)
                ServiceHost.Close();
        }

        public void Init(ServiceInfo info, string domainFriendlyName, INotify notifyParent, WcfConfigurationDTO wCFConfigurationDTO)
        {
            this.notifyParent = notifyParent;
            try
            {
                InitInternal(info, domainFriendlyName, wCFConfigurationDTO);
            }
            catch (Exception ex)
            {
                // Exceptions leave this object through a cross-domain proxy, which needs a
                // serializable type; a non-serializable one is replaced by a
                // SerializationException whose text holds the service name and the original
                // exception's full text, while serializable ones are rethrown unchanged.
                if (!(ex.GetType().IsSerializable))
                {
                    throw new SerializationException(string.Format("Not serializable exception was thrown by service {0}{1}{2}", ServiceName, Environment.NewLine, ex));
                }
                throw;
            }
        }

        /// <summary>
        ///     Overrides InitializeLifetimeService defined in MarshalByRefObject base type
        /// </summary>
        public override object InitializeLifetimeService()
        {
            // returning null will keep the object alive indefinitely
            return null;
        }

        public void LoadAssembly(string assemblyFileName)
        {
            this.assemblyFileName = assemblyFileName;
            // Assembly.LoadFrom loads by file path into the current domain.
            privateAssembly = Assembly.LoadFrom(assemblyFileName);
        }

        /// <exclude />
        public void OpenHost()
        {
            // Requires a prior Init; opening raises Opening and Opened, which reach the parent
            // through the handlers attached at the end of InitInternal.
            ServiceHost.Open();
        }

        protected virtual void OnConfigurationErrorsOccurred(ConfigurationErrorsEventArgs args)
        {
            if (notifyParent != null)
            {
                notifyParent.Notify(args);
            }
        }

        protected virtual void OnServiceStateChanged(CommunicationState reason)
        {
            if (notifyParent != null)
            {
                // Each event carries the new state, the domain name, the service's full type name
                // and the assembly name stored as FileName.
                notifyParent.Notify(new ServiceChangedEventArgs(reason, DomainName, ServiceType.FullName, FileName));
            }
        }

        /// <summary>
        ///     Adds a '/' character at the end of the given string.
        /// </summary>
        private static string AddTailingBackslash(string baseAddressStr)
        {
            if (baseAddressStr[baseAddressStr.Length - 1] != '/')
            {
                baseAddressStr += "/";
            }
            return baseAddressStr;
        }

        /// <summary>
        ///     Add a service factory of type <see cref="IServiceFactory" /> to the given container.
        /// </summary>
        /// <param name="container">
        ///     the container which should get a service factory. The service factory must not have been added
        ///     already.
        /// </param>
        private void AddServiceFactoryToContainer(CompositionContainer container)
        {

            // The factory wraps the container and the default contracts read from the application
            // configuration.
            IServiceFactory serviceFactory = new ServiceFactory(container, AppConfigReader.GetDefaultContracts());
            // Registering it as an exported value lets IsServiceFactoryInContainer and the later
            // GetExportedValueOrDefault call in InitInternal find it.
            AttributedModelServices.ComposeExportedValue(container, serviceFactory);

        }

        private void ApplyServiceDebugBehavior(ServiceHost host)
        {
            // An existing debug behavior, for example one from configuration, is left untouched;
            // otherwise a default one is added.
            var prop = host.Description.Behaviors.Find<ServiceDebugBehavior>();
            if (prop == null)
            {
                host.Description.Behaviors.Add(new ServiceDebugBehavior());
            }
        }

        private void ApplyServiceMetadataBehavior(ServiceHost host)
        {
            // A metadata behavior is created only when none exists; HTTP GET metadata is enabled
            // only if some base address uses the http scheme, so a host with just a net.tcp base
            // address gets HttpGetEnabled false.
            var smb = ServiceHost.Description.Behaviors.Find<ServiceMetadataBehavior>();
            if (smb == null)
            {
                smb = new ServiceMetadataBehavior();
                smb.HttpGetEnabled = host.BaseAddresses.Any(a => a.Scheme == Uri.UriSchemeHttp);
                smb.MetadataExporter = new WsdlExporter();
                ServiceHost.Description.Behaviors.Add(smb);
            }
        }

        private object CreateGenericComposedServiceHost(Type generic, Type innerType, params object[] args)
        {
            // Closes the open generic over the given type, e.g. ComposedServiceHost<> over the
            // service interface, and lets Activator pick the constructor matching args.
            Type specialized = generic.MakeGenericType(innerType);
            return Activator.CreateInstance(specialized, args);
        }

        private Binding GetBinding(WcfConfigurationDTO wCFConfDTO)
        {
            // A null DTO is replaced by a new WcfConfigurationElement so its defaults are used.
            if (wCFConfDTO == null)
            {
                wCFConfDTO = new WcfConfigurationElement();
            }

            // This writes back into the caller's DTO.
            wCFConfDTO.BaseAddress = AddTailingBackslash(wCFConfDTO.BaseAddress);

            // Binding names match case-insensitively through ToLower, so "NetTcpBinding" and
            // "nettcpbinding" both select TCP.
            switch (wCFConfDTO.Binding.ToLower())
            {
                case "nettcpbinding":
                    // TCP gets the largest message and buffer sizes plus reader quotas copied from
                    // the DTO; WSHttp raises only the received-message size, and BasicHttp raises
                    // both sizes with default quotas.
                    var tcpBinding = new NetTcpBinding { MaxReceivedMessageSize = Int32.MaxValue, MaxBufferSize = Int32.MaxValue };
                    tcpBinding.ReaderQuotas = SetReaderQuotas(wCFConfDTO);
                    return tcpBinding;
                case "wshttpbinding":
                    return new WSHttpBinding { MaxReceivedMessageSize = Int32.MaxValue };
                case "basichttpbinding":
                    return new BasicHttpBinding { MaxReceivedMessageSize = Int32.MaxValue, MaxBufferSize = Int32.MaxValue };
                default:
                    // An unknown name is reported to the parent as a configuration error rather
                    // than thrown, and a BasicHttpBinding with default sizes is returned.
                    string exceptionText = string.Format("{0} is not supported. You may use: 'BasicHttpBinding', 'NetTcpBinding' and 'WSHttpBinding'. Fallback to: 'BasicHttpBinding' ", wCFConfDTO.Binding);
                    OnConfigurationErrorsOccurred(new ConfigurationErrorsEventArgs(exceptionText));
                    return new BasicHttpBinding();
            }
        }

        private Type GetServiceType(string serviceName)
        {
            return privateAssembly.GetType(serviceName);
        }

        /// <summary>
        /// Loads the interface assembly from its own file path; Assembly.GetType returns null when
        /// the type name is not found.
        /// </summary>
        private Type GetServiceType(string localpath, string typeName)
        {
            Assembly assembly = Assembly.LoadFrom(localpath);
            return assembly.GetType(typeName);
        }

        private void InitInternal(ServiceInfo info, string domainFriendlyName, WcfConfigurationDTO wCFConfigurationDTO)
        {

            // Loads the service assembly by name into the current domain and resolves the concrete
            // type by its full name.
            Assembly serviceAssembly = AppDomain.CurrentDomain.Load(info.AssemblyName);
            ServiceType = serviceAssembly.GetType(info.ServiceName);

            // Converts the interface assembly location to a local file path so it can be compared
            // with the code base.
            string interfaceFile = new Uri(info.InterfaceAssemblyName).LocalPath;

            // If the interface sits in another file, that file is loaded; otherwise the contract
            // is looked up in the assembly given to LoadAssembly.
            if (interfaceFile != info.CodeBase)
                serviceInterface = GetServiceType(interfaceFile, info.ServiceInterface);
            else
                serviceInterface = GetServiceType(info.ServiceInterface);

            FileName = info.AssemblyName;
            DomainName = domainFriendlyName;

            WcfServiceConfiguration wcfServiceConfiguration = AppConfigReader.GetWcfServiceConfiguration("wcfServiceConfiguration");
            // Without the wcfServiceConfiguration section the plain, non-composed host is used.
            bool composeService = false;

            if (wcfServiceConfiguration != null)
            {
                composeService = wcfServiceConfiguration.ComposeService;
            }

            DataContractResolver dataContractResolver = null;
            CompositionContainer container = null;
            if (composeService)
            {
                // The MEF catalog scans the current working directory for parts.
                var catalog = new AggregateCatalog(new DirectoryCatalog(".\\"));
                container = new CompositionContainer(catalog);

                // Skipped when a part in the catalog already exports IServiceFactory.
                if (!IsServiceFactoryInContainer(container))
                {
                    AddServiceFactoryToContainer(container);
                }


                // The composed host receives the service type and the container as constructor
                // arguments.
                ServiceHost = CreateGenericComposedServiceHost(typeof(ComposedServiceHost<>), serviceInterface, ServiceType, container) as ServiceHost;
                IServiceFactory serviceFactory = container.GetExportedValueOrDefault<IServiceFactory>();
                // Optional resolver from the factory; when present it is installed on every
                // operation further down.
                dataContractResolver = serviceFactory.GetInstanceOrDefault<DataContractResolver>(null, null);
            }
            else
            {
                ServiceHost = new ServiceHost(ServiceType);
            }

            // Zero endpoints means configuration supplied none, so a default set is built from the
            // DTO.
            if (ServiceHost.Description.Endpoints.Count == 0)
            {
                wCFConfigurationDTO.BaseAddress = AddTailingBackslash(wCFConfigurationDTO.BaseAddress) + ServiceType.Name + "/";
                Binding binding = GetBinding(wCFConfigurationDTO);
                var baseAddress = new Uri(wCFConfigurationDTO.BaseAddress);
                // The host is built again with the base address, replacing the one made above;
                // event handlers are attached later, so only this final host reports state.
                ServiceHost = composeService
                    ? CreateGenericComposedServiceHost(typeof(ComposedServiceHost<>), serviceInterface, ServiceType, container, new[] { baseAddress }) as ServiceHost
                    : new ServiceHost(ServiceType, baseAddress);

                // Failures while adding the metadata or debug behaviors are swallowed, so they do
                // not stop initialization.
                try
                {
                    ApplyServiceMetadataBehavior(ServiceHost);
                    ApplyServiceDebugBehavior(ServiceHost);
                }
                catch
                {
                }

                // The metadata exchange binding follows the base address scheme: net.tcp gets the
                // TCP variant, every other scheme the HTTP one.
                Binding mexBinding = baseAddress.Scheme == Uri.UriSchemeNetTcp ? MetadataExchangeBindings.CreateMexTcpBinding() : MetadataExchangeBindings.CreateMexHttpBinding();
                ServiceHost.AddServiceEndpoint("IMetadataExchange", mexBinding, "mex");
                ServiceHost.AddServiceEndpoint(serviceInterface, binding, baseAddress);
            }

            if (dataContractResolver != null)
            {
                // Covers every endpoint on the host, configured ones and the mex endpoint
                // included.
                foreach (ServiceEndpoint endpoint in ServiceHost.Description.Endpoints)
                {
                    foreach (OperationDescription opDesc in endpoint.Contract.Operations)
                    {
                        GarverenDataContractSerializerOperationBehavior garverenSerializerBehavior = new GarverenDataContractSerializerOperationBehavior(opDesc);
                        garverenSerializerBehavior.DataContractResolver = dataContractResolver;

                        DataContractSerializerOperationBehavior serializerBehavior = opDesc.Behaviors.Find<DataContractSerializerOperationBehavior>();

                        if (serializerBehavior != null)
                        {
                            // The custom behavior takes the removed serializer behavior's index,
                            // keeping the order of the other operation behaviors; without an
                            // existing one it is appended.
                            int index = opDesc.Behaviors.IndexOf(serializerBehavior);
                            opDesc.Behaviors.Remove(serializerBehavior);
                            opDesc.Behaviors.Insert(index, garverenSerializerBehavior);
                        }
                        else
                            opDesc.Behaviors.Add(garverenSerializerBehavior);
                    }
                }
            }

            // Handlers go on the final host so each state transition is forwarded to the parent as
            // ServiceChangedEventArgs.
            ServiceHost.Opened += serviceHost_Opened;
            ServiceHost.Opening += serviceHost_Opening;
            ServiceHost.Closed += serviceHost_Closed;
            ServiceHost.Closing += serviceHost_Closing;
            ServiceHost.Faulted += serviceHost_Faulted;
        }

        private bool IsServiceFactoryInContainer(CompositionContainer container)
        {
            IServiceFactory serviceFactory = container.GetExportedValueOrDefault<IServiceFactory>();
            return serviceFactory != null;
        }

        private void serviceHost_Closed(object sender, EventArgs e)
        {
            OnServiceStateChanged(CommunicationState.Closed);
        }

        private void serviceHost_Closing(object sender, EventArgs e)
        {
            OnServiceStateChanged(CommunicationState.Closing);
        }

        private void serviceHost_Faulted(object sender, EventArgs e)
        {
            OnServiceStateChanged(CommunicationState.Faulted);
        }

        private void serviceHost_Opened(object sender, EventArgs e)
        {
            OnServiceStateChanged(CommunicationState.Opened);
        }

        private void serviceHost_Opening(object sender, EventArgs e)
        {
            OnServiceStateChanged(CommunicationState.Opening);
        }

        /// <summary>
        /// Copies the five reader quotas from the DTO; only the NetTcp binding uses them.
        /// </summary>
        private XmlDictionaryReaderQuotas SetReaderQuotas(WcfConfigurationDTO wCFConfDTO)
        {
            var xmlReaderQuota = new XmlDictionaryReaderQuotas();

            xmlReaderQuota.MaxArrayLength = wCFConfDTO.MaxArrayLength;
            xmlReaderQuota.MaxBytesPerRead = wCFConfDTO.MaxBytesPerRead;
            xmlReaderQuota.MaxDepth = wCFConfDTO.MaxDepth;
            xmlReaderQuota.MaxNameTableCharCount = wCFConfDTO.MaxNameTableCharCount;
            xmlReaderQuota.MaxStringContentLength = wCFConfDTO.MaxStringContentLength;

            return xmlReaderQuota;
        }
    }
}
