/*
 * Exports a module class through MEF together with its IModuleExport metadata, e.g.
 * [ModuleExport("Counting", typeof(IModule), Properties = ModuleProperties.IsToplevel)].
 */
using System;
using System.ComponentModel.Composition;

namespace Ixtera.GARVEREN.Modularity
{
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ModuleExportAttribute : ExportAttribute, IModuleExport
    {
        public ModuleExportAttribute(string moduleName, Type moduleType)
            : base(typeof(IModule))
        {
            ModuleName = moduleName;
            ModuleType = moduleType;
            InitializationMode = InitializationMode.WhenAvailable;
            Properties = ModuleProperties.Listable;
        }

        public string[] DependsOnModuleNames { get; set; }

        public InitializationMode InitializationMode { get; set; }

        public string ModuleName { get; private set; }

        public Type ModuleType { get; private set; }

        public ModuleProperties Properties { get; set; }

        public int StackRank { get; set; }
    }

    /// <summary>
    /// When a module is initialized: as soon as it is available, or when it is asked for.
    /// </summary>
    public enum InitializationMode
    {
        WhenAvailable,
        OnDemand
    }

    /// <summary>
    /// Traits of a module: listed by the module locator, shown (about dialog), a top-level entry,
    /// one instance.
    /// </summary>
    [Flags]
    public enum ModuleProperties
    {
        None = 0,
        Listable = 1,
        Visible = 2,
        IsToplevel = 4,
        Instance = 8
    }

    /// <summary>
    /// A module that has a place on the stage (the module menu lists it and moves to its id).
    /// </summary>
    public interface IVisualizableModule : IModule
    {
    }
}
