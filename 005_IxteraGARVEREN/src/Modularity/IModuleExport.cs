/*
 * Export metadata telling a host how to load a module: the type implementing IModule, prerequisite
 * module names, start timing, broad traits and stack rank. DefaultValue attributes give the
 * assumed dependencies, mode and properties when unset.
 */
namespace Ixtera.GARVEREN.Modularity
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Describes a module without being the IModule itself; ModuleType names the implementation.
    /// </summary>
    public interface IModuleExport
    {
        /// <summary>
        /// Return a list of <see cref="IModule">IModules</see> which need to be initialized BEFORE this dependant module.
        /// </summary>
        [DefaultValue(null)]
        string[] DependsOnModuleNames { get; }

        /// <summary>
        /// Return a value describing when this module should be initialized.
        /// </summary>
        [DefaultValue(InitializationMode.WhenAvailable)]
        InitializationMode InitializationMode { get; }

        /// <summary>
        /// Name that other exports list in DependsOnModuleNames to be initialized after this one.
        /// </summary>
        string ModuleName { get; }

        /// <summary>
        /// Return the <see cref="Type"/> implementing the <see cref="IModule"/> interface.
        /// </summary>
        Type ModuleType { get; }

        /// <summary>
        /// Return all characteristics that _very_ generally describe a module. This is not intended for
        /// very module-specific features. 
        /// </summary>
        [DefaultValue(ModuleProperties.Listable)]
        ModuleProperties Properties { get; }

        /// <summary>
        /// Return an Order value which denotes the relative order of stacks in ModuleContainer.
        /// </summary>
        int StackRank { get; }
    }
}
