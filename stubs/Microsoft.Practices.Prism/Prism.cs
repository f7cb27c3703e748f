/*
 * Stand-in for Prism 4 (Microsoft.Practices.Prism and Microsoft.Practices.Prism.MefExtensions), which no
 * registry serves here. Only what the parts call: the MEF bootstrapper with its run sequence and hooks,
 * CompositeCommand, CommandBehaviorBase<T>, the logger contract, RegionAdapterMappings and the module catalog
 * a bootstrapper creates. Regions, region managers and modules themselves are GARVEREN's own
 * (Ixtera.GARVEREN.Regions, Ixtera.GARVEREN.Modularity).
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.ServiceLocation;

namespace Microsoft.Practices.Prism.Logging
{
    public enum Category { Debug, Exception, Info, Warn }

    public enum Priority { None, High, Medium, Low }

    public interface ILoggerFacade
    {
        void Log(string message, Category category, Priority priority);
    }
}

namespace Microsoft.Practices.Prism.Modularity
{
    /// <summary>The modules known to a bootstrapper (GARVEREN modules are found as MEF exports).</summary>
    public interface IModuleCatalog
    {
        void Initialize();
    }

    public class ModuleCatalog : IModuleCatalog
    {
        public void Initialize() { }
    }
}

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>Maps control types to the region adapters that make them regions.</summary>
    public class RegionAdapterMappings
    {
        private readonly Dictionary<Type, object> mappings = new Dictionary<Type, object>();

        public void RegisterMapping(Type controlType, object adapter)
        {
            if (this.mappings.ContainsKey(controlType))
                throw new InvalidOperationException("A mapping for " + controlType.Name + " is registered already.");
            this.mappings.Add(controlType, adapter);
        }

        /// <summary>The adapter for the control type or its nearest registered base type.</summary>
        public object GetMapping(Type controlType)
        {
            for (var type = controlType; type != null; type = type.BaseType)
            {
                if (this.mappings.TryGetValue(type, out var adapter))
                    return adapter;
            }
            throw new KeyNotFoundException("No region adapter is registered for " + controlType.Name + ".");
        }
    }
}

namespace Microsoft.Practices.Prism.Commands
{
    /// <summary>A command that runs all the commands registered with it.</summary>
    public class CompositeCommand : ICommand
    {
        private readonly List<ICommand> registeredCommands = new List<ICommand>();
        private readonly bool monitorCommandActivity;

        public CompositeCommand() : this(false) { }

        public CompositeCommand(bool monitorCommandActivity)
        {
            this.monitorCommandActivity = monitorCommandActivity;
        }

        public event EventHandler CanExecuteChanged;

        public virtual void RegisterCommand(ICommand command)
        {
            this.registeredCommands.Add(command);
            command.CanExecuteChanged += this.OnRegisteredCommandCanExecuteChanged;
            this.OnCanExecuteChanged();
        }

        public virtual bool CanExecute(object parameter)
        {
            var hasEnabledCommands = false;
            foreach (var command in this.registeredCommands.ToArray())
            {
                if (!command.CanExecute(parameter))
                    return false;
                hasEnabledCommands = true;
            }
            return hasEnabledCommands;
        }

        public virtual void Execute(object parameter)
        {
            foreach (var command in this.registeredCommands.ToArray())
                command.Execute(parameter);
        }

        protected virtual void OnCanExecuteChanged()
        {
            this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnRegisteredCommandCanExecuteChanged(object sender, EventArgs e)
        {
            this.OnCanExecuteChanged();
        }
    }

    /// <summary>Base of behaviors that run a command from an event of a UI element.</summary>
    public class CommandBehaviorBase<T> where T : UIElement
    {
        private readonly WeakReference targetObject;
        private ICommand command;

        public CommandBehaviorBase(T targetObject)
        {
            this.targetObject = new WeakReference(targetObject);
        }

        public ICommand Command
        {
            get { return this.command; }
            set
            {
                if (this.command != null)
                    this.command.CanExecuteChanged -= this.CommandCanExecuteChanged;
                this.command = value;
                if (this.command != null)
                {
                    this.command.CanExecuteChanged += this.CommandCanExecuteChanged;
                    this.UpdateEnabledState();
                }
            }
        }

        public object CommandParameter { get; set; }

        protected T TargetObject => this.targetObject.Target as T;

        protected virtual void UpdateEnabledState()
        {
            if (this.TargetObject == null)
                this.Command = null;
            else if (this.Command != null)
                this.TargetObject.IsEnabled = this.Command.CanExecute(this.CommandParameter);
        }

        protected virtual void ExecuteCommand()
        {
            if (this.Command != null)
                this.Command.Execute(this.CommandParameter);
        }

        private void CommandCanExecuteChanged(object sender, EventArgs e)
        {
            this.UpdateEnabledState();
        }
    }
}

namespace Microsoft.Practices.Prism.MefExtensions
{
    /// <summary>
    /// Runs the start of an application composed by MEF. Run calls the hooks in this order:
    /// CreateLogger, CreateModuleCatalog, ConfigureModuleCatalog, CreateAggregateCatalog, ConfigureAggregateCatalog,
    /// CreateContainer, ConfigureContainer (RegisterBootstrapperProvidedTypes), ConfigureServiceLocator,
    /// ConfigureRegionAdapterMappings, CreateShell, InitializeShell (when a shell was created), InitializeModules.
    /// </summary>
    public abstract class MefBootstrapper
    {
        protected ILoggerFacade Logger { get; set; }

        protected IModuleCatalog ModuleCatalog { get; set; }

        protected DependencyObject Shell { get; set; }

        protected AggregateCatalog AggregateCatalog { get; set; }

        protected CompositionContainer Container { get; set; }

        public void Run()
        {
            this.Run(true);
        }

        public virtual void Run(bool runWithDefaultConfiguration)
        {
            this.Logger = this.CreateLogger();
            this.Logger.Log("Logger was created successfully.", Category.Debug, Priority.Low);

            this.ModuleCatalog = this.CreateModuleCatalog();
            this.ConfigureModuleCatalog();

            this.AggregateCatalog = this.CreateAggregateCatalog();
            this.ConfigureAggregateCatalog();

            this.Logger.Log("Creating the MEF container.", Category.Debug, Priority.Low);
            this.Container = this.CreateContainer();
            this.ConfigureContainer();

            this.Logger.Log("Configuring the service locator.", Category.Debug, Priority.Low);
            this.ConfigureServiceLocator();

            this.ConfigureRegionAdapterMappings();

            this.Logger.Log("Creating the shell.", Category.Debug, Priority.Low);
            this.Shell = this.CreateShell();
            if (this.Shell != null)
                this.InitializeShell();

            this.InitializeModules();
            this.Logger.Log("Bootstrapper sequence completed.", Category.Debug, Priority.Low);
        }

        protected abstract ILoggerFacade CreateLogger();

        protected virtual IModuleCatalog CreateModuleCatalog()
        {
            return new ModuleCatalog();
        }

        protected virtual void ConfigureModuleCatalog() { }

        protected virtual AggregateCatalog CreateAggregateCatalog()
        {
            return new AggregateCatalog();
        }

        protected virtual void ConfigureAggregateCatalog() { }

        protected virtual CompositionContainer CreateContainer()
        {
            return new CompositionContainer(this.AggregateCatalog);
        }

        protected virtual void ConfigureContainer()
        {
            this.RegisterBootstrapperProvidedTypes();
        }

        /// <summary>Puts the logger, the module catalog and the aggregate catalog into the container.</summary>
        protected virtual void RegisterBootstrapperProvidedTypes()
        {
            this.Container.ComposeExportedValue<ILoggerFacade>(this.Logger);
            this.Container.ComposeExportedValue<IModuleCatalog>(this.ModuleCatalog);
            this.Container.ComposeExportedValue<AggregateCatalog>(this.AggregateCatalog);
        }

        /// <summary>Lets ServiceLocator.Current answer from the MEF container.</summary>
        protected virtual void ConfigureServiceLocator()
        {
            var container = this.Container;
            ServiceLocator.SetLocatorProvider(() => new MefServiceLocatorAdapter(container));
        }

        protected virtual RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            var mappings = new RegionAdapterMappings();
            this.Container.ComposeExportedValue(mappings);
            return mappings;
        }

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeShell() { }

        protected virtual void InitializeModules()
        {
            this.ModuleCatalog.Initialize();
        }
    }

    /// <summary>Answers service locator requests from a MEF container.</summary>
    public class MefServiceLocatorAdapter : ServiceLocatorImplBase
    {
        private readonly CompositionContainer container;

        public MefServiceLocatorAdapter(CompositionContainer container)
        {
            this.container = container;
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            foreach (var export in this.container.GetExports(serviceType, null, null))
                yield return export.Value;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            var exports = this.container.GetExports(serviceType, null, key ?? AttributedModelServices.GetContractName(serviceType));
            foreach (var export in exports)
                return export.Value;
            throw new ActivationException("No export of " + serviceType.FullName + " was found.");
        }
    }
}
