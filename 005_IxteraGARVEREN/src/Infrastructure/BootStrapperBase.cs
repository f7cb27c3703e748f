using System;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using System.Runtime.Versioning;
using System.Windows;
using System.ComponentModel.Composition;
using Ixtera.GARVEREN.ExceptionHandling;
using Ixtera.GARVEREN.Logging;
using Microsoft.Practices.Prism.MefExtensions;
using Microsoft.Practices.Prism.Logging;
using Ixtera.GARVEREN.ServiceLocation;
using Ixtera.GARVEREN.Configuration;

namespace Ixtera.GARVEREN.Infrastructure
{
    /// <summary>
    /// Prism version specific configuration
    /// </summary>
    public abstract class BootstrapperBase : MefBootstrapper
    {
        /// <summary>
        /// Assembly which is constructing
        /// </summary>
        private readonly Assembly constructingAssembly;

        public IServiceFactory ServiceFactory { get; set; }
        public Action<CompositionContainer> CompositionCompleted;

        /// <summary>
        /// Creates the exception handling facade.
        /// </summary>
        public abstract IExceptionHandlingFacade CreateExceptionHandlingFacade();

        protected IExceptionHandlingFacade ExceptionHandlingFacade { get; set; }

        protected BootstrapperBase()
        {
            // The entry assembly is captured at construction so the application's own exports join
            // the catalog; it is null when hosted without a managed entry point.
            this.constructingAssembly = Assembly.GetEntryAssembly();
        }

        protected override void ConfigureAggregateCatalog()
        {
            base.ConfigureAggregateCatalog();

            // Parts from the entry assembly and from every assembly in the program's folder are
            // composed.
            AggregateCatalog.Catalogs.Add(new AssemblyCatalog(this.constructingAssembly));
            // The executable's folder, where the build puts the modules, whatever folder the
            // process is started in.
            AggregateCatalog.Catalogs.Add(new DirectoryCatalog(AppDomain.CurrentDomain.BaseDirectory));
        }

        /// <summary>
        /// Configures the service locator.
        /// </summary>
        protected override void ConfigureServiceLocator()
        {
            base.ConfigureServiceLocator();
            if (this.CompositionCompleted != null)
            {
                // Runs after the base has set up the service locator, so handlers can resolve
                // parts from the finished container.
                this.CompositionCompleted(Container);
            }
        }

        /// <summary>
        /// Creates the logger.
        /// </summary>
        /// <returns>LoggerFacade instance.</returns>
        protected override Microsoft.Practices.Prism.Logging.ILoggerFacade CreateLogger()
        {
            return new LoggerFacade();
        }

        /// <summary>
        /// CreateShell
        /// </summary>
        protected override DependencyObject CreateShell()
        {
            // A bare placeholder shell; no window is created by the bootstrapper itself.
            return new DependencyObject();
        }

        /// <summary>
        /// Starts the application itself (login, shell window, ...); runs last in the start
        /// sequence, when the container, the service locator and the shell are ready.
        /// </summary>
        protected virtual void InitializeApplication()
        {
        }

        protected override void InitializeModules()
        {
            base.InitializeModules();
            this.InitializeApplication();
        }

        protected override void RegisterBootstrapperProvidedTypes()
        {
            base.RegisterBootstrapperProvidedTypes();

            // The logger is also exported under GARVEREN's logger contract, which the parts import.
            if (this.Logger is Logging.ILoggerFacade logger)
            {
                this.Container.ComposeExportedValue<Logging.ILoggerFacade>(logger);
            }
            
            //Create ServiceFactory and add it to Container
            ServiceFactory = new ServiceFactory(Container, AppConfigReader.GetDefaultContracts());
            // The factory is exported after the base registrations so parts importing
            // IServiceFactory, such as the workflow processor, can be composed.
            this.Container.ComposeExportedValue<IServiceFactory>(ServiceFactory);
        }
    }
}
